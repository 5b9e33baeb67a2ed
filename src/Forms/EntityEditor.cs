using System;
using System.Collections.Generic;
using System.IO;

namespace DescendEd.Forms
{
    /// <summary>
    /// The entity types are the names of the files in Data/Entities, read anew on each call.
    /// </summary>
    public class EntityEditor
    {
        public List<String> EntityTypes
        {
            get
            {
                String folder = "Data/Entities";
                List<String> types = new List<String>();
                foreach (String file in Directory.GetFiles(folder)) types.Add(file.Substring(folder.Length + 1));
                return types;
            }
        }
    }
}
