namespace scmInvoker
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("import", Namespace="", IsNullable=false)]
    public class DefCechy {
        
        private DefCecha[] defcechaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("defcecha", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DefCecha[] defcecha {
            get {
                return this.defcechaField;
            }
            set {
                this.defcechaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DefCecha {
        
        private string grupaField;
        
        private string kodcechyField;
        
        private string kodwartoscicechyField;
        
        private int numercechyField;
        
        private string nazwacechyField;
        
        private string symbolobcyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string grupa {
            get {
                return this.grupaField;
            }
            set {
                this.grupaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kodcechy {
            get {
                return this.kodcechyField;
            }
            set {
                this.kodcechyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kodwartoscicechy {
            get {
                return this.kodwartoscicechyField;
            }
            set {
                this.kodwartoscicechyField = value;
            }
        }
       
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numercechy {
            get {
                return this.numercechyField;
            }
            set {
                this.numercechyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nazwacechy {
            get {
                return this.nazwacechyField;
            }
            set {
                this.nazwacechyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string symbolobcy {
            get {
                return this.symbolobcyField;
            }
            set {
                this.symbolobcyField = value;
            }
        }
    }
}
