/*
 * Records which items are selected in a TerraformFringe form's four lists, plus its knob offset
 * text, and can later reselect them on a form; being serializable, a profile can be stored and
 * reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DescendEd.Source
{
    [Serializable]
    class FringeProfile
    {
        public List<String> Sides = new List<String>();
        public List<String> Corners = new List<String>();
        public List<String> Fills = new List<String>();
        public List<String> Knobs = new List<String>();
        /// <summary>
        /// Held as the text box's raw text and never parsed here; it stays "0" until Create runs.
        /// </summary>
        private String offset = "0";

        /// <summary>
        /// Appends rather than replaces, so a second Create on the same profile adds the new
        /// selections after the old ones, duplicates included.
        /// </summary>
        public void Create(DescendEd.Forms.TerraformFringe fringe)
        {
            foreach (String s in fringe.SideList.SelectedItems)
            {
                Sides.Add(s);
            }

            foreach (String c in fringe.CornerList.SelectedItems)
            {
                Corners.Add(c);
            }

            foreach (String f in fringe.FillList.SelectedItems)
            {
                Fills.Add(f);
            }

            foreach (String k in fringe.KnobList.SelectedItems)
            {
                Knobs.Add(k);
            }

            offset = fringe.textBoxKnobOffset.Text;
        }

        public void Set(DescendEd.Forms.TerraformFringe fringe)
        {
            // Clearing first makes each list's selection match the profile instead of merging with
            // what was already selected.
            fringe.SideList.ClearSelected();
            fringe.CornerList.ClearSelected();
            fringe.FillList.ClearSelected();
            fringe.KnobList.ClearSelected();

            foreach (String sideString in Sides)
            {
                fringe.SideList.SelectedItems.Add(sideString);
            }

            foreach (String cornerString in Corners)
            {
                fringe.CornerList.SelectedItems.Add(cornerString);
            }

            foreach (String fillString in Fills)
            {
                fringe.FillList.SelectedItems.Add(fillString);
            }

            foreach (String knobString in Knobs)
            {
                fringe.KnobList.SelectedItems.Add(knobString);
            }

            fringe.textBoxKnobOffset.Text = offset;
        }
    }
}
