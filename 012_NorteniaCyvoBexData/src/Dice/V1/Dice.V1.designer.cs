namespace Nortenia.CyvoBex.Data.Dice.V1
{
    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DieFaceDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public DieFaceData Add( DieFaceData obj ) {
            base.Add( obj );
            return obj;
        }

        public DieFaceData Add() {
            return Add( new DieFaceData() );
        }

        /// <remarks/>
        public void Insert( int index, DieFaceData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( DieFaceData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new DieFaceData this[ int index ] {
            get {
                return (DieFaceData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DicePoolDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public DicePoolData Add( DicePoolData obj ) {
            base.Add( obj );
            return obj;
        }

        public DicePoolData Add() {
            return Add( new DicePoolData() );
        }

        /// <remarks/>
        public void Insert( int index, DicePoolData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( DicePoolData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new DicePoolData this[ int index ] {
            get {
                return (DicePoolData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class NamedTotalCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public string Add( string obj ) {
            base.Add( obj );
            return obj;
        }

        /// <remarks/>
        public void Insert( int index, string obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( string obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new string this[ int index ] {
            get {
                return (string)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DiceEvaluatorDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public DiceEvaluatorData Add( DiceEvaluatorData obj ) {
            base.Add( obj );
            return obj;
        }

        public DiceEvaluatorData Add() {
            return Add( new DiceEvaluatorData() );
        }

        /// <remarks/>
        public void Insert( int index, DiceEvaluatorData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( DiceEvaluatorData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new DiceEvaluatorData this[ int index ] {
            get {
                return (DiceEvaluatorData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DicePoolResultDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public DicePoolResultData Add( DicePoolResultData obj ) {
            base.Add( obj );
            return obj;
        }

        public DicePoolResultData Add() {
            return Add( new DicePoolResultData() );
        }

        /// <remarks/>
        public void Insert( int index, DicePoolResultData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( DicePoolResultData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new DicePoolResultData this[ int index ] {
            get {
                return (DicePoolResultData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class KeyValuePairDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Add( global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj ) {
            base.Add( obj );
            return obj;
        }

        public global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Add() {
            return Add( new global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData() );
        }

        /// <remarks/>
        public void Insert( int index, global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData this[ int index ] {
            get {
                return (global::Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DieResultDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public DieResultData Add( DieResultData obj ) {
            base.Add( obj );
            return obj;
        }

        public DieResultData Add() {
            return Add( new DieResultData() );
        }

        /// <remarks/>
        public void Insert( int index, DieResultData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( DieResultData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new DieResultData this[ int index ] {
            get {
                return (DieResultData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class ModifierDataCollection : global::System.Collections.ArrayList
    {
        /// <remarks/>
        public ModifierData Add( ModifierData obj ) {
            base.Add( obj );
            return obj;
        }

        public ModifierData Add() {
            return Add( new ModifierData() );
        }

        /// <remarks/>
        public void Insert( int index, ModifierData obj ) {
            base.Insert( index, obj );
        }

        /// <remarks/>
        public void Remove( ModifierData obj ) {
            base.Remove( obj );
        }

        /// <remarks/>
        public new ModifierData this[ int index ] {
            get {
                return (ModifierData)base[ index ];
            }
            set {
                base[ index ] = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="DieData", Namespace="http://xml.cyvobex.com/Dice/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DieData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="DieType", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://xml.cyvobex.com/Dice/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieTypeEnumData __DieType;

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __DieTypeSpecified;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(DieDefinitionData), ElementName="DieDefinition", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Dice/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieDefinitionData __DieDefinition;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieTypeEnumData DieType {
            get
            {
                return __DieType;
            }
            set
            {
                __DieType = value;
                __DieTypeSpecified = true;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieDefinitionData DieDefinition {
            get
            {
                if( __DieDefinition == null ) __DieDefinition = new DieDefinitionData();
                return __DieDefinition;
            }
            set
            {
                __DieDefinition = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="DieDefinitionData", Namespace="http://xml.cyvobex.com/Dice/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class DieDefinitionData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Id", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.com/Dice/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Id;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="DisplayName", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.com/Dice/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __DisplayName;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="NumberOfSides", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.com/Dice/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __NumberOfSides;

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __NumberOfSidesSpecified;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(DieFaces), ElementName="DieFaces", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Dice/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieFaces __DieFaces;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Id {
            get
            {
                return __Id;
            }
            set
            {
                __Id = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DisplayName {
            get
            {
                return __DisplayName;
            }
            set
            {
                __DisplayName = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public int NumberOfSides {
            get
            {
                return __NumberOfSides;
            }
            set
            {
                __NumberOfSides = value;
                __NumberOfSidesSpecified = true;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieFaces DieFaces {
            get
            {
                if( __DieFaces == null ) __DieFaces = new DieFaces();
                return __DieFaces;
            }
            set
            {
                __DieFaces = value;
            }
        }

        public DieDefinitionData() {
            DisplayName = string.Empty;
            __NumberOfSidesSpecified = true;
        }
    }
}
