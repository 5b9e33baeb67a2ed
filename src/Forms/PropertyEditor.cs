/*
 * Builds an editable view of a game object's components by turning the XML each component
 * serializes into C# source, compiling it in memory and showing the resulting GameObject instance
 * in a PropertyGrid. ShowComponents sends each XML child to addProperty_, addInnerClass_ or
 * addArray_, which write declarations into one writer and constructor assignments into another.
 * After an edit, serialize_ walks the grid items up to the component's category, rebuilds XML for
 * only the changed top-level property and passes it to GameHooks.DeserializeComponent. serialize_
 * uses the game object pointer that ShowComponents stores, so ShowComponents must run before any
 * edit.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Aga.Controls.Tree.NodeControls;
using DescendEd.Source;

namespace DescendEd.Forms {
    public class PropertyEditor : UserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private NodeTextBox Property;
        private NodeTextBox Value;
        private Aga.Controls.Tree.TreeColumn NodeProperty;
        private Aga.Controls.Tree.TreeColumn NodeValue;
        /// <summary>
        /// Stored by ShowComponents and read by serialize_ to find the component that an edit
        /// belongs to.
        /// </summary>
        private IntPtr gameObjectPtr_ = IntPtr.Zero;
        private String currentGameObjectSrc_ = "";
        /// <summary>
        /// The instance shown in the grid, or null when compilation failed.
        /// </summary>
        private Object currentGameObject_ = null;
        private PropertyGrid PropertyGrid;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Property = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.NodeProperty = new Aga.Controls.Tree.TreeColumn();
            this.Value = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.NodeValue = new Aga.Controls.Tree.TreeColumn();
            this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // Property
            // 
            this.Property.DataPropertyName = "Text";
            this.Property.IncrementalSearchEnabled = true;
            this.Property.LeftMargin = 3;
            this.Property.ParentColumn = this.NodeProperty;
            // 
            // NodeProperty
            // 
            this.NodeProperty.Header = "";
            this.NodeProperty.SortOrder = System.Windows.Forms.SortOrder.None;
            this.NodeProperty.TooltipText = null;
            this.NodeProperty.Width = 130;
            // 
            // Value
            // 
            this.Value.DataPropertyName = "Value";
            this.Value.EditEnabled = true;
            this.Value.EditOnClick = true;
            this.Value.IncrementalSearchEnabled = true;
            this.Value.LeftMargin = 3;
            this.Value.ParentColumn = this.NodeValue;
            // 
            // NodeValue
            // 
            this.NodeValue.Header = "";
            this.NodeValue.SortOrder = System.Windows.Forms.SortOrder.None;
            this.NodeValue.TooltipText = null;
            this.NodeValue.Width = 130;
            // 
            // PropertyGrid
            // 
            this.PropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertyGrid.HelpVisible = false;
            this.PropertyGrid.Location = new System.Drawing.Point(3, 3);
            this.PropertyGrid.Name = "PropertyGrid";
            this.PropertyGrid.Size = new System.Drawing.Size(318, 363);
            this.PropertyGrid.TabIndex = 1;
            this.PropertyGrid.ToolbarVisible = false;
            this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
            // 
            // PropertyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PropertyGrid);
            this.Name = "PropertyEditor";
            this.Size = new System.Drawing.Size(324, 369);
            this.Load += new System.EventHandler(this.PropertyEditor_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public PropertyEditor() {
            InitializeComponent();
        }

        private void PropertyEditor_Load(object sender, EventArgs e) {
            // Sets the caption of the hosting container, so the control must have a parent when it
            // loads.
            this.Parent.Text = "Properties";
        }

        /// <summary>
        /// Compiles src in memory and creates the named type through its parameterless constructor.
        /// The editor's own assembly is referenced so that the generated code can use types defined
        /// there. On any compiler error, the messages, one per line, overwrite CompileErrors.txt
        /// and null is returned.
        /// </summary>
        private Object compile_(String type, String src) {
            Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Design.dll");
            cp.ReferencedAssemblies.Add("System.Drawing.dll");
            cp.ReferencedAssemblies.Add(Assembly.GetAssembly(this.GetType()).Location);
            CompilerResults result = provider.CompileAssemblyFromSource(cp, src);
            provider.Dispose();
            if (result.Errors.Count == 0) return result.CompiledAssembly.CreateInstance(type);
            else {
                String errors = "";
                for (int i = 0; i < result.Errors.Count; i++) errors += result.Errors[i] + "\n";
                System.IO.File.WriteAllText("CompileErrors.txt", errors);
                return null;
            }
        }

        /// <summary>
        /// Makes raw text safe inside a C# string literal. Carriage returns are dropped, and
        /// backslashes are doubled before quotes are escaped, so the backslash added for a quote is
        /// not doubled again. For example, a"b\c becomes a\"b\\c. Callers strip line feeds first,
        /// so a literal never spans lines.
        /// </summary>
        private static String escapeLiteral_(String text) {
            return text.Replace("\r", "").Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private XmlElement serializeString_(XmlDocument doc, GridItem item) {
            // Items whose owning type is an array are array entries, so they are written as Child
            // elements rather than under their display name.
            String itemName = item.PropertyDescriptor.ComponentType.IsArray ? "Child" : item.PropertyDescriptor.DisplayName;

            XmlElement element = doc.CreateElement(itemName);
            element.InnerText = item.Value as String;
            return element;
        }

        /// <summary>
        /// Rebuilds an element from a grid item's expanded children and recurses into nested
        /// objects. The runtime type of each child's value selects among the three shapes the
        /// generator produces: arrays, strings and generated classes.
        /// </summary>
        private XmlElement serializeObject_(XmlDocument doc, GridItem item) {
            String itemName = item.PropertyDescriptor.ComponentType.IsArray ? "Child" : item.PropertyDescriptor.DisplayName;

            XmlElement element = doc.CreateElement(itemName);
            for (int i = 0; i < item.GridItems.Count; i++) {
                GridItem gridItem = item.GridItems[i];
                XmlElement childElement;
                if (gridItem.Value.GetType().IsArray) childElement = serializeArray_(doc, gridItem);
                else if (gridItem.Value.GetType() == typeof(String)) childElement = serializeString_(doc, gridItem);
                else childElement = serializeObject_(doc, gridItem);
                element.AppendChild(childElement);
            }
            return element;
        }

        private XmlElement serializeArray_(XmlDocument doc, GridItem item) {
            XmlElement element = serializeObject_(doc, item);
            // This is the same marker that ShowComponents and the add methods test for, so the XML
            // keeps its round-trip shape.
            element.SetAttribute("type", "array");
            return element;
        }

        /// <summary>
        /// Sends one edit back to the game by wrapping the changed item in its ancestors' elements
        /// up to the category item. For example, setting X under Position of component Transform
        /// sends
        /// &lt;Component&gt;&lt;Type&gt;Transform&lt;/Type&gt;&lt;Position&gt;&lt;X&gt;5&lt;/X&gt;&lt;/Position&gt;&lt;/Component&gt;.
        /// </summary>
        private void serialize_(GridItem item) {
            XmlDocument doc = new XmlDocument();

            // An edited array entry is widened to its whole array, because the whole array is
            // resent.
            item = item.PropertyDescriptor.ComponentType.IsArray ? item.Parent : item;
            XmlElement element;
            if (item.Value.GetType().IsArray) element = serializeArray_(doc, item);
            else {
                element = doc.CreateElement(item.PropertyDescriptor.DisplayName);
                element.InnerText = item.Value.ToString();
            }


            // lineage trails one step behind item. When the loop stops at the category, lineage
            // holds the top-level property, which carries the component index.
            GridItem lineage = item;
            item = item.Parent;
            
            while (item.GridItemType != GridItemType.Category) {
                XmlElement parentElement;
                // When an ancestor is itself an array entry, the whole array above it is
                // re-serialized from the grid. The element built so far is dropped, because the
                // array's subtree already holds the edited value.
                if (item.PropertyDescriptor.ComponentType.IsArray) {
                    item = item.Parent;
                    parentElement = serializeArray_(doc, item);
                } else {
                    parentElement = doc.CreateElement(item.PropertyDescriptor.DisplayName);
                    // Generated classes return an empty string from ToString, so no text is added
                    // beside the nested child.
                    parentElement.InnerText = item.Value.ToString();
                    parentElement.AppendChild(element);
                }
                element = parentElement;
                lineage = item;
                item = item.Parent;
            }

            var attributes = lineage.PropertyDescriptor.Attributes.OfType<TagAttribute>();
            // addProperty_ writes the component index as the TagAttribute's first argument, and
            // its TagValue is used here as that index.
            int component = attributes.ElementAt(0).TagValue;

            IntPtr comp = GameHooks.GetComponent(gameObjectPtr_, component);

            XmlElement typeElement = doc.CreateElement("Type");
            // item is now the category item. Its label is the component type, which came from
            // CategoryAttribute.
            typeElement.InnerText = item.Label;

            XmlElement componentElement = doc.CreateElement("Component");

            componentElement.AppendChild(typeElement);
            componentElement.AppendChild(element);

            doc.AppendChild(componentElement);

            GameHooks.DeserializeComponent(comp, new StringBuilder(doc.InnerXml));
        }

        /// <summary>
        /// Emits one auto-property. TagAttribute carries the component index (with true for
        /// arrays), CategoryAttribute groups the property under its component type, and DisplayName
        /// shows the XML element name. The type and name are written as given, so they must be
        /// valid C# identifiers.
        /// </summary>
        private void addProperty_(StringWriter writer, int component, String typeName, String displayName, String type, String name, bool isArray=false) {
            writer.WriteLine("[TagAttribute(" + component + (isArray ? ", true" : "") + ")]");
            writer.WriteLine("[CategoryAttribute(\"" + typeName + "\")]");
            writer.WriteLine("[DisplayName(\"" + displayName + "\")]");
            writer.WriteLine("public " + type + " " + name + " { get; set; } ");
        }

        /// <summary>
        /// Turns an element that has element children into a nested class and adds a property of
        /// that class to the enclosing class. Leaf children become string properties that the
        /// class's own constructor sets. The enclosing constructor creates the instance, so nested
        /// values exist as soon as GameObject is built.
        /// </summary>
        private void addInnerClass_(int component, XmlElement element, String typeName, StringWriter writer, StringWriter constructor) {
            // With component Transform and element Position, this gives class
            // Transform_Position_Class and property Transform_Position.
            String className = typeName + "_" + element.LocalName + "_Class";
            String instanceName = typeName + "_" + element.LocalName;
            StringWriter classWriter = new StringWriter();
            classWriter.WriteLine("[TypeConverter(typeof(ExpandableObjectConverter))]");
            classWriter.WriteLine("public class " + className);
            classWriter.WriteLine("{");

            StringWriter classConstructor = new StringWriter();
            classConstructor.WriteLine("public " + className + "()");
            classConstructor.WriteLine("{");

            foreach (XmlElement child in element) {
                if (child.Attributes["type"] != null && child.Attributes["type"].Value == "array")
                    addArray_(component, child, typeName, classWriter, classConstructor);
                else if (child.FirstChild is XmlElement && child.Attributes["type"] == null)
                    addInnerClass_(component, child, typeName, classWriter, classConstructor);
                else {
                    String name = child.LocalName;
                    classWriter.WriteLine("public string " + name + "{ get; set; }");
                    classConstructor.WriteLine(name + " = \"" + escapeLiteral_(child.InnerText.Replace("\n", "")) + "\";");
                }
            }

            // The constructor is built in its own writer and appended after the members, so it
            // stays one contiguous method.
            classConstructor.WriteLine("}");
            classWriter.Write(classConstructor.ToString());
            classWriter.WriteLine("public override string ToString()");
            classWriter.WriteLine("{");
            classWriter.WriteLine("return \"\";");
            classWriter.WriteLine("}");
            classWriter.WriteLine("}");
            writer.Write(classWriter.ToString());

            addProperty_(writer, component, typeName, element.LocalName, className, instanceName);
            constructor.WriteLine(instanceName + " = new " + className + "();");
        }

        /// <summary>
        /// Writes the constructor statements that fill one array entry whose class already exists,
        /// using dotted paths such as Sprite_Frames[0].Rect.X. Nested objects need no new here,
        /// because their class constructor creates them.
        /// </summary>
        private void constructArrayInnerClass_(int component, XmlElement element, String typeName, String arrayName, StringWriter constructor) {
            String name;
            foreach (XmlElement child in element) {
                if (child.FirstChild is XmlElement && child.Attributes["type"] == null) {
                    name = arrayName + "." + child.LocalName;
                    constructArrayInnerClass_(component, child, typeName, name, constructor);    
                } else if (child.Attributes["type"] != null && child.Attributes["type"].Value == "array") {
                    // addArrayInnerClass_ already wrote the declarations, so they go to a
                    // throwaway writer. Only the assignments are kept, prefixed with the entry
                    // path.
                    addArray_(component, child, typeName, new StringWriter(), constructor, arrayName + ".");
                } else {
                    name = child.LocalName;
                    constructor.WriteLine(arrayName + "." + name + " = \"" + escapeLiteral_(child.InnerText.Replace("\n", "")) + "\";");
                }
            }
        }

        /// <summary>
        /// Declares the entry class for an array from one sample entry and returns the class name.
        /// No values are set here; constructArrayInnerClass_ assigns them for each entry. Nested
        /// objects are created in the constructor so that those assignments have a target.
        /// </summary>
        private String addArrayInnerClass_(int component, XmlElement element, String typeName, StringWriter writer) {
            String className = typeName + "_" + element.LocalName + "_Class";
            String instanceName = typeName + "_" + element.LocalName;
            StringWriter classWriter = new StringWriter();
            classWriter.WriteLine("[TypeConverter(typeof(ExpandableObjectConverter))]");
            classWriter.WriteLine("public class " + className);
            classWriter.WriteLine("{");
            
            StringWriter classConstructor = new StringWriter();
            classConstructor.WriteLine("public " + className + "()");
            classConstructor.WriteLine("{");

            String arrayClassName = null;
            foreach (XmlElement child in element) {
                if (child.Attributes["type"] != null && child.Attributes["type"].Value == "array")
                    addArray_(component, child, typeName, classWriter, classConstructor);
                else if (child.FirstChild is XmlElement && child.Attributes["type"] == null) {
                    arrayClassName = addArrayInnerClass_(component, child, typeName, classWriter);
                    addProperty_(classWriter, component, typeName, child.LocalName, arrayClassName, child.LocalName);
                    classConstructor.WriteLine(child.LocalName + " = new " + arrayClassName + "();");
                } else
                    addProperty_(classWriter, component, typeName, child.LocalName, "string", child.LocalName);
            }

            classConstructor.WriteLine("}");
            classWriter.Write(classConstructor.ToString());
            classWriter.WriteLine("public override string ToString()");
            classWriter.WriteLine("{");
            classWriter.WriteLine("return \"\";");
            classWriter.WriteLine("}");
            classWriter.WriteLine("}");
            writer.Write(classWriter.ToString());
            return className;
        }

        /// <summary>
        /// Declares an array property and writes the code that allocates and fills it. The element
        /// type is string unless the first entry has element children, in which case a class is
        /// generated from that entry. An array with no element entries gets no property. owner
        /// prefixes only the assignment targets, which are needed for arrays nested in entries.
        /// </summary>
        private void addArray_(int component, XmlElement element, String typeName, StringWriter writer, StringWriter constructor, String owner = "") {
            String instanceName = typeName + "_" + element.LocalName;

            XmlNode child = element.FirstChild;
            while (child != null && child.NodeType != XmlNodeType.Element)
                child = child.NextSibling; 
            if (child == null) return;

            String type = "string";

            if (child.FirstChild is XmlElement) type = addArrayInnerClass_(component, child as XmlElement, typeName, writer);

            addProperty_(writer, component, typeName, element.LocalName, type + "[]", instanceName, true);
            instanceName = owner + instanceName;

            int i = 0;
            StringWriter tempConstructor = new StringWriter();
            String currInstanceName;
            foreach (XmlElement arrayElement in element) {
                currInstanceName = instanceName + "[" + (i++) + "]";
                if (arrayElement.FirstChild is XmlElement && arrayElement.Attributes["type"] == null) {
                    // The class name is rebuilt from each entry's own name, so it matches the
                    // declared type only when every entry has the same name as the first one.
                    tempConstructor.WriteLine(currInstanceName + " = new " + typeName + "_" + arrayElement.LocalName + "_Class" + "();");
                    constructArrayInnerClass_(component, arrayElement, typeName, currInstanceName, tempConstructor);
                } else {
                    tempConstructor.WriteLine(currInstanceName + " = \"" + escapeLiteral_(arrayElement.InnerText.Replace("\n", "")) + "\";");
                }
            }

            // The count is known only after the loop, so the assignments are buffered and written
            // after the allocation. For <Tags type="array"><Child>a</Child><Child>b</Child></Tags>
            // in component Sprite, this writes Sprite_Tags = new string[2]; Sprite_Tags[0] = "a";
            // Sprite_Tags[1] = "b";.
            constructor.WriteLine(instanceName + " = new " + type + "[" + i + "];");
            constructor.Write(tempConstructor.ToString());
        }

        /// <summary>
        /// Probes each component index below GetComponentCount and skips zero pointers. Each
        /// component's XML is expected to have a Component root with a Type child. Every other
        /// child is sent by its shape: type="array" to addArray_, element children to
        /// addInnerClass_, and anything else to a string property named Type_Child.
        /// </summary>
        public void ShowComponents(IntPtr gameObject) {
            gameObjectPtr_ = gameObject;
            StringWriter writer = new StringWriter();
            StringWriter gameObjectConstructor = new StringWriter();
            writer.WriteLine("using System.ComponentModel;");
            writer.WriteLine("using System.ComponentModel.Design;");
            writer.WriteLine("using System.Drawing.Design;");
            writer.WriteLine("public class GameObject");
            writer.WriteLine("{");
            gameObjectConstructor.WriteLine("public GameObject()");
            gameObjectConstructor.WriteLine("{");
            // The loop index is stored in every TagAttribute, and serialize_ later passes it back
            // to GetComponent.
            uint componentCount = GameHooks.GetComponentCount();
            for (uint i = 0; i < componentCount; i++) {
                IntPtr comp = GameHooks.GetComponent(gameObject, (int)i);
                if (comp == IntPtr.Zero) continue;

                String xml = Marshal.PtrToStringAnsi(GameHooks.SerializeComponent(comp, (int)i));
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement element = doc["Component"];
                String type = element["Type"].InnerText;

                String name;
                foreach (XmlElement child in element) {
                    if (child.LocalName == "Type") continue;

                    if (child.Attributes["type"] != null && child.Attributes["type"].Value == "array") {
                        addArray_((int)i, child, type, writer, gameObjectConstructor);
                    } else if (child.FirstChild is XmlElement && child.Attributes["type"] == null)
                        addInnerClass_((int)i, child, type, writer,  gameObjectConstructor);
                    else {
                        name = type + "_" + child.LocalName;
                        addProperty_(writer, (int)i, type, child.LocalName, "string", name);
                        gameObjectConstructor.WriteLine(name + " = \"" + escapeLiteral_(child.InnerText.Replace("\n","")) + "\";");
                    }
                }
            }

            gameObjectConstructor.WriteLine("}");
            writer.Write(gameObjectConstructor.ToString());

            writer.WriteLine("}");

            currentGameObjectSrc_ = writer.ToString();
            // Overwritten in the working directory on each call.
            System.IO.File.WriteAllText("lastGameObject.cs", currentGameObjectSrc_);
            currentGameObject_ = compile_("GameObject", currentGameObjectSrc_);
            PropertyGrid.SelectedObject = currentGameObject_;
            PropertyGrid.ExpandAllGridItems();
        }

        public void ClearProperties() {
            // Clears only the grid; the stored game object pointer stays.
            PropertyGrid.SelectedObject = null;
        }

        private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
            serialize_(e.ChangedItem);
        }
    }
}
