/*
 * Holds a name with XML text; converting it to text yields only the name.
 */
namespace DescendEd.Forms
{
    class ComponentData
    {
        public string Name { get; set; }
        public string XML { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
