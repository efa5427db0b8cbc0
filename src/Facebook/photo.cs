using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OBLARIA.Facebook {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "2.8.2.29599")]
    [System.Xml.Serialization.XmlRootAttribute("photos_upload_response", Namespace="http://api.facebook.com/1.0/", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.facebook.com/1.0/")]
    public class photo {
        
        private string pidField;
        
        private string aidField;
        
        private long ownerField;
        
        private string srcField;
        
        private string src_bigField;
        
        private string src_smallField;
        
        private string linkField;
        
        private string captionField;
        
        private long createdField;
        
        private long story_fbidField;
        
        private long modifiedField;
        
        public string pid {
            get {
                return this.pidField;
            }
            set {
                this.pidField = value;
            }
        }
        
        public string aid {
            get {
                return this.aidField;
            }
            set {
                this.aidField = value;
            }
        }
        
        public long owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        public string src {
            get {
                return this.srcField;
            }
            set {
                this.srcField = value;
            }
        }
        
        public string src_big {
            get {
                return this.src_bigField;
            }
            set {
                this.src_bigField = value;
            }
        }
        
        public string src_small {
            get {
                return this.src_smallField;
            }
            set {
                this.src_smallField = value;
            }
        }
        
        public string link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        public string caption {
            get {
                return this.captionField;
            }
            set {
                this.captionField = value;
            }
        }
        
        public long created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public long story_fbid {
            get {
                return this.story_fbidField;
            }
            set {
                this.story_fbidField = value;
            }
        }
        
        public long modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "2.8.2.29599")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://api.facebook.com/1.0/")]
    public class FacebookApiExceptionRequest_args {
        
        private System.Collections.Generic.List<arg> argField;
        
        private bool listField;
        
        private bool listFieldSpecified;
        
        public FacebookApiExceptionRequest_args() {
            if ((this.argField == null)) {
                this.argField = new System.Collections.Generic.List<arg>();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("arg")]
        public System.Collections.Generic.List<arg> arg {
            get {
                return this.argField;
            }
            set {
                this.argField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool list {
            get {
                return this.listField;
            }
            set {
                this.listField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool listSpecified {
            get {
                return this.listFieldSpecified;
            }
            set {
                this.listFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.facebook.com/1.0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "2.8.2.29599")]
    public class arg {
        
        private string keyField;
        
        private string valueField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
