using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DescendEd.Source
{
    /// <summary>
    /// Marked serializable so that a profile can be stored and reused. The knob offset is kept as
    /// the raw text box string and defaults to "0".
    /// </summary>
    [Serializable]
    class FringeProfile
    {
        public List<String> Sides = new List<String>();
        public List<String> Corners = new List<String>();
        public List<String> Fills = new List<String>();
        public List<String> Knobs = new List<String>();
        private String offset = "0";

        /// <summary>
        /// Appends the four current list selections to this profile without clearing it first, so
        /// calling it twice duplicates every entry.
        /// </summary>
        public void Create(DescendEd.Forms.TerraformFringe fringe)
        {
            String tempString;

            foreach (Object s in fringe.SideList.SelectedItems)
            {
                tempString = (String)s;
                Sides.Add(tempString);
            }

            foreach (Object c in fringe.CornerList.SelectedItems)
            {
                tempString = (String)c;
                Corners.Add(tempString);
            }

            foreach (Object f in fringe.FillList.SelectedItems)
            {
                tempString = (String)f;
                Fills.Add(tempString);
            }

            foreach (Object k in fringe.KnobList.SelectedItems)
            {
                tempString = (String)k;
                Knobs.Add(tempString);
            }

            offset = fringe.textBoxKnobOffset.Text;
        }

        public void Set(DescendEd.Forms.TerraformFringe fringe)
        {
            // The selections are cleared first so the result matches the stored profile instead of
            // merging with what the user had selected.
            fringe.SideList.ClearSelected();
            fringe.CornerList.ClearSelected();
            fringe.FillList.ClearSelected();
            fringe.KnobList.ClearSelected();

            String tempString;

            foreach (String sideString in Sides)
            {
                tempString = sideString;
                fringe.SideList.SelectedItems.Add(tempString);
            }

            foreach (String cornerString in Corners)
            {
                tempString = cornerString;
                fringe.CornerList.SelectedItems.Add(tempString);
            }

            foreach (String fillString in Fills)
            {
                tempString = fillString;
                fringe.FillList.SelectedItems.Add(tempString);
            }

            foreach (String knobString in Knobs)
            {
                tempString = knobString;
                fringe.KnobList.SelectedItems.Add(tempString);
            }

            // The offset is restored exactly as stored and is never parsed here.
            fringe.textBoxKnobOffset.Text = offset;
        }
    }
}
