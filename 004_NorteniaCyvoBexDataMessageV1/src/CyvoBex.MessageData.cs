/*
 * Declares the XML contract for version-1 message data. It consists of root element classes, one
 * data class and three enums, all tied to one XML namespace through XmlSerializer attributes. The
 * four empty root classes only add an XmlRoot name and namespace to their base types, so an
 * instance can be written as a top-level element with that name. ObjectAllowableActionsData keeps
 * its state in public fields that XmlSerializer reads and writes. Its matching properties are
 * marked XmlIgnore, so each value appears once in the XML.
 */
namespace Nortenia.CyvoBex.Data.Message.V1 {
    using System;
    using System.Xml.Serialization;
    
    
    public struct Declarations {
        /// <summary>
        /// Same string the XmlRoot and XmlType attributes below repeat as literals; changing it
        /// here does not change those attributes.
        /// </summary>
        public const string SchemaVersion = "http://xml.cyvobex.example/Messages/v1";
    }
    
    /// <summary>
    /// Every serialized member comes from TextChatData; this class only supplies the root element
    /// name and namespace.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName="TextChat", Namespace="http://xml.cyvobex.example/Messages/v1", IsNullable=false)]
    [System.SerializableAttribute()]
    public class TextChat : TextChatData {
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DiceRollChat", Namespace="http://xml.cyvobex.example/Messages/v1", IsNullable=false)]
    [System.SerializableAttribute()]
    public class DiceRollChat : DiceRollChatData {
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DomainObjectRemoved", Namespace="http://xml.cyvobex.example/Messages/v1", IsNullable=false)]
    [System.SerializableAttribute()]
    public class DomainObjectRemoved : DomainObjectRemovedMessage {
    }
    
    /// <summary>
    /// XmlType and XmlRoot both use this name, so the class serializes the same way as a nested
    /// type and as a document root.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ObjectAllowableActionsData", Namespace="http://xml.cyvobex.example/Messages/v1")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ObjectAllowableActionsData", Namespace="http://xml.cyvobex.example/Messages/v1", IsNullable=false)]
    [System.SerializableAttribute()]
    public class ObjectAllowableActionsData {
        
        /// <summary>
        /// Written as the ObjectPath XML attribute; EditorBrowsable Advanced hides it from ordinary
        /// completion lists so callers reach it through the property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ObjectPath", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __ObjectPath;
        
        /// <summary>
        /// Written as a namespace-qualified AllowableActions child element; IsNullable=false means
        /// a null value is left out rather than written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData), ElementName="AllowableActions", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Messages/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData __AllowableActions;
        
        /// <summary>
        /// XmlIgnore stops this property from being serialized a second time next to its backing
        /// field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string ObjectPath {
            get {
                return __ObjectPath;
            }
            set {
                __ObjectPath = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData AllowableActions {
            get {
                // Creates an empty AllowableActionsData on first read, so the getter does not
                // return null. A read also leaves the field set, so the element is then
                // serialized, and a null assigned through the setter is replaced on the next read.
                if (((object)(__AllowableActions) == null)) {
                    __AllowableActions = new Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData();
                }
                return __AllowableActions;
            }
            set {
                __AllowableActions = value;
            }
        }
        
        public ObjectAllowableActionsData() {
            // Starts the path as an empty string, so a new instance has a non-null ObjectPath
            // until a caller assigns null.
            this.ObjectPath = string.Empty;
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DomainObjectRenamed", Namespace="http://xml.cyvobex.example/Messages/v1", IsNullable=false)]
    [System.SerializableAttribute()]
    public class DomainObjectRenamed : DomainObjectRenamedMessage {
    }
    
    /// <summary>
    /// Self has the value 0, which is what an unassigned field of this type holds.
    /// </summary>
    [System.SerializableAttribute()]
    public enum PersonaTypeEnum {
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Self")]
        Self,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="GM")]
        GM,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Character")]
        Character,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="NPC")]
        NPC,
    }
    
    /// <summary>
    /// Declaration order gives Show the value 0 through Remove the value 7. XML carries only the
    /// names, so reordering changes integer casts but not the XML.
    /// </summary>
    [System.SerializableAttribute()]
    public enum SharedObjectActionEnum {
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Show")]
        Show,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Hide")]
        Hide,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Update")]
        Update,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Open")]
        Open,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Close")]
        Close,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Share")]
        Share,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Unshare")]
        Unshare,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Remove")]
        Remove,
    }
    
    /// <summary>
    /// InCharacter has the value 0 and is the default for a field of this type that was never
    /// assigned.
    /// </summary>
    [System.SerializableAttribute()]
    public enum SpeechModeEnum {
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="InCharacter")]
        InCharacter,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="OutOfCharacter")]
        OutOfCharacter,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Action")]
        Action,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="Thought")]
        Thought,
    }
}
