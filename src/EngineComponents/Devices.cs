/*
 * Maps an XML device list onto objects through XmlSerializer. A root Devices element holds
 * Keyboards, Mice and Mousepads wrappers, and their Keyboard, Mouse and Mousepad children become
 * DevicesKeyboard, DevicesMouse and DevicesMousepad entries. Each entry carries a PID child
 * element and a Name attribute, and keyboards add Width and Matrix elements. The classes hold no
 * logic, only the shape the serializer reads and writes.
 */
namespace CorsairEffectsEngine.EngineComponents
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Devices {
        
        /// <summary>
        /// None of the three lists has an initializer, so each stays null until the serializer or a
        /// caller assigns it.
        /// </summary>
        private System.Collections.Generic.List<DevicesKeyboard> keyboardsField;
        
        private System.Collections.Generic.List<DevicesMouse> miceField;

        private System.Collections.Generic.List<DevicesMousepad> mousepadsField;

        /// <summary>
        /// XmlArrayItem names each list element, so keyboards appear as Keyboard children inside a
        /// Keyboards wrapper, for example &lt;Keyboards&gt;&lt;Keyboard
        /// Name="..."&gt;...&lt;/Keyboard&gt;&lt;/Keyboards&gt;; Mice and Mousepads follow the same
        /// pattern below.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Keyboard", IsNullable=false)]
        public System.Collections.Generic.List<DevicesKeyboard> Keyboards {
            get {
                return this.keyboardsField;
            }
            set {
                this.keyboardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Mouse", IsNullable=false)]
        public System.Collections.Generic.List<DevicesMouse> Mice {
            get {
                return this.miceField;
            }
            set {
                this.miceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Mousepad", IsNullable=false)]
        public System.Collections.Generic.List<DevicesMousepad> Mousepads {
            get {
                return this.mousepadsField;
            }
            set {
                this.mousepadsField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DevicesKeyboard {
        
        /// <summary>
        /// With no attribute marker, PID is read and written as a child element and kept as plain
        /// text.
        /// </summary>
        private string pIDField;

        /// <summary>
        /// The serializer parses this as an integer, so element text that is not a whole number
        /// makes deserialization throw.
        /// </summary>
        private int widthField;

        /// <summary>
        /// Matrix is kept as raw text; nothing here interprets its layout.
        /// </summary>
        private string matrixField;
        
        private string nameField;
        
        public string PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
            }
        }
        
        public int Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public string Matrix {
            get {
                return this.matrixField;
            }
            set {
                this.matrixField = value;
            }
        }
        
        /// <summary>
        /// XmlAttribute makes Name an attribute on the Keyboard element instead of a child element,
        /// unlike PID, Width and Matrix.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DevicesMouse {
        
        /// <summary>
        /// Same shape as a keyboard entry without Width or Matrix: PID as a child element and Name
        /// as an attribute.
        /// </summary>
        private string pIDField;
        
        private string nameField;
        
        public string PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DevicesMousepad {
        
        /// <summary>
        /// Same two members as a mouse entry, read from Mousepad elements.
        /// </summary>
        private string pIDField;
        
        private string nameField;
        
        public string PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
