/*
 * Defines the data model that records the outcome of a dice roll and maps it to and from XML
 * through XmlSerializer. A root DiceRollResultData holds an overall roll value, a list of per-pool
 * results, a DiceRollSpecData and a list of named-total strings. Each pool result holds its own
 * die results, and each die result can hold further spawned results of the same type, so results
 * nest to any depth. Every class keeps its serialized data in public double-underscore fields that
 * carry the XML mapping, while same-named properties marked XmlIgnore form the API; child-object
 * getters create an empty object on first read, and every int attribute is paired with a Specified
 * flag that its property setter raises. The list wrapper classes share one shape: a typed
 * collection field written as repeated child elements, with Add, an indexer, Count, Clear, Remove
 * and GetEnumerator all forwarding to it.
 */
using Nortenia.CyvoBex.Data.Dice.V1;
namespace Nortenia.CyvoBex.Data.Dice.V1 {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Wrapper for a list of die faces, written as one element whose children are one DieFace
    /// element per item. There is no inner list element, because the collection field uses
    /// XmlElement rather than XmlArray. The class declares no IEnumerable, so the serializer
    /// handles it as an ordinary class with a single field, while C# foreach still works on it
    /// through the public GetEnumerator.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DieFaces", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class DieFaces {
        
        /// <summary>
        /// Backing list and the only serialized member of the wrapper; it is public because
        /// XmlSerializer maps only public fields and properties. It stays null until something
        /// reads DieFaceCollection or the serializer fills it, and a null list writes no DieFace
        /// children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DieFaceData), ElementName="DieFace", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieFaceDataCollection __DieFaceCollection;
        
        /// <summary>
        /// DispId -4 is the COM dispatch id reserved for the enumerator member, so COM automation
        /// clients can enumerate through this method. It returns the list's non-generic enumerator,
        /// so items arrive typed as object and a foreach has to name DieFaceData to get them cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            // Going through the property rather than the field creates an empty list when none
            // exists, so enumerating a fresh wrapper yields nothing instead of throwing.
            return this.DieFaceCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Forwards to the typed list, creating the list first if needed, and returns whatever the
        /// list's own Add returns.
        /// </summary>
        public DieFaceData Add(DieFaceData obj) {
            return this.DieFaceCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only positional access with no setter; replacing an item in place has to go through
        /// DieFaceCollection. Like every accessor in this file it is XmlIgnore, so only the backing
        /// field is mapped.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieFaceData this[int index] {
            get {
                return this.DieFaceCollection[index];
            }
        }
        
        /// <summary>
        /// Reading the count also creates the empty list when the field is null, so a newly
        /// constructed wrapper reports 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.DieFaceCollection.Count;
            }
        }
        
        /// <summary>
        /// On a wrapper whose field is still null this first creates an empty list, so the field is
        /// non-null afterwards.
        /// </summary>
        public void Clear() {
            this.DieFaceCollection.Clear();
        }
        
        /// <summary>
        /// Looks the item up by position, then removes it by item rather than by position, and
        /// returns the looked-up item. An int argument selects this overload over Remove(object).
        /// </summary>
        public DieFaceData Remove(int index) {
            // The lookup runs first, so an index the list rejects fails here, before anything is
            // removed.
            DieFaceData temp = this.DieFaceCollection[index];
            this.DieFaceCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// The cast to ArrayList compiles only because the collection type derives from ArrayList;
        /// the untyped argument goes to that ArrayList view, which matches by equality. Any non-int
        /// argument, a DieFaceData included, resolves to this overload.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.DieFaceCollection)).Remove(obj);
        }
        
        /// <summary>
        /// Callers never see null from this getter, since the first read creates an empty list. The
        /// serializer ignores this property and works on __DieFaceCollection directly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieFaceDataCollection DieFaceCollection {
            get {
                if ((this.__DieFaceCollection == null)) {
                    this.__DieFaceCollection = new DieFaceDataCollection();
                }
                return this.__DieFaceCollection;
            }
            // Null is accepted here; the next read of the getter then replaces it with a fresh
            // empty list.
            set {
                this.__DieFaceCollection = value;
            }
        }
    }
    
    /// <summary>
    /// One face of a die: DisplayText and Value attributes plus an optional FaceImage child
    /// element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DieFaceData", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DieFaceData {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="DisplayText", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __DisplayText;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __Value;
        
        /// <summary>
        /// XmlSerializer pairs a bool member named after another member plus Specified with that
        /// member: on write the Value attribute is emitted only while this flag is true, and on
        /// read the flag is set when the attribute is present. XmlIgnore keeps the flag itself out
        /// of the XML. The same pairing is used by every Specified field in this file.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __ValueSpecified;
        
        /// <summary>
        /// Null by default, which leaves the FaceImage element out of the XML. Once the FaceImage
        /// property has been read, the created object is written as an element even if nothing in
        /// it was set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ContentRefData), ElementName="FaceImage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Nortenia.CyvoBex.Data.Common.V1.ContentRefData __FaceImage;
        
        /// <summary>
        /// Plain pass-through: a null value leaves the DisplayText attribute out, while the empty
        /// string the constructor assigns is written as an attribute with no text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DisplayText {
            get {
                return this.__DisplayText;
            }
            set {
                this.__DisplayText = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Value {
            get {
                return this.__Value;
            }
            set {
                this.__Value = value;
                this.__ValueSpecified = true;
            }
        }
        
        /// <summary>
        /// The first read creates an empty ContentRefData and stores it, so later reads return the
        /// same object and the element is written from then on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nortenia.CyvoBex.Data.Common.V1.ContentRefData FaceImage {
            get {
                if ((this.__FaceImage == null)) {
                    this.__FaceImage = new Nortenia.CyvoBex.Data.Common.V1.ContentRefData();
                }
                return this.__FaceImage;
            }
            set {
                this.__FaceImage = value;
            }
        }
        
        /// <summary>
        /// A new face starts with DisplayText empty and Value flagged as specified, so before
        /// anything is assigned it serializes with DisplayText set to the empty string and Value
        /// set to 0.
        /// </summary>
        public DieFaceData() {
            this.DisplayText = System.String.Empty;
            this.__ValueSpecified = true;
        }
    }
    
    /// <summary>
    /// Outcome of a single die: the face value, a display string, an evaluated value, the die
    /// definition, and further results held in SpawnedResults. SpawnedResults contains more
    /// DieResultData, so a result is the root of a tree that serializes as nested SpawnedResults
    /// and SpawnedResult elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DieResultData", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DieResultData {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="FaceValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __FaceValue;
        
        /// <summary>
        /// The constructor raises this flag, so FaceValue is written even when it is still 0,
        /// unless the flag is cleared.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __FaceValueSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="DisplayValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __DisplayValue;
        
        /// <summary>
        /// Stored as a separate attribute from FaceValue; nothing in this class derives one from
        /// the other, so both are whatever was assigned or read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="EvaluatedValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __EvaluatedValue;
        
        /// <summary>
        /// Unlike FaceValue this starts false, so EvaluatedValue is left out until it is assigned
        /// through the property or read from XML that carries it. For example, a result whose only
        /// assignment was FaceValue 4 writes FaceValue as 4 and no EvaluatedValue attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __EvaluatedValueSpecified;
        
        /// <summary>
        /// Null by default, which omits the Die element; the Die getter creates an empty DieData on
        /// first read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DieData), ElementName="Die", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieData __Die;
        
        /// <summary>
        /// Null unless results were added or the SpawnedResults property was read; while null, no
        /// SpawnedResults element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(SpawnedResults), ElementName="SpawnedResults", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SpawnedResults __SpawnedResults;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int FaceValue {
            get {
                return this.__FaceValue;
            }
            set {
                // Raising the flag on every set keeps the attribute written even if the flag was
                // cleared earlier.
                this.__FaceValue = value;
                this.__FaceValueSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DisplayValue {
            get {
                return this.__DisplayValue;
            }
            set {
                this.__DisplayValue = value;
            }
        }
        
        /// <summary>
        /// Setting this property is the way to make EvaluatedValue appear in the XML; a value of 0
        /// set here is written, unlike the untouched default.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int EvaluatedValue {
            get {
                return this.__EvaluatedValue;
            }
            set {
                this.__EvaluatedValue = value;
                this.__EvaluatedValueSpecified = true;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty DieData, which is then written as a Die
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieData Die {
            get {
                if ((this.__Die == null)) {
                    this.__Die = new DieData();
                }
                return this.__Die;
            }
            set {
                this.__Die = value;
            }
        }
        
        /// <summary>
        /// Reading creates an empty wrapper that then serializes as an empty SpawnedResults
        /// element. A recursive walk that reads this property on every node adds one such empty
        /// element under every leaf; checking __SpawnedResults for null tests for children without
        /// that effect.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SpawnedResults SpawnedResults {
            get {
                if ((this.__SpawnedResults == null)) {
                    this.__SpawnedResults = new SpawnedResults();
                }
                return this.__SpawnedResults;
            }
            set {
                this.__SpawnedResults = value;
            }
        }
        
        /// <summary>
        /// Only FaceValue is flagged at construction; EvaluatedValue stays unflagged and
        /// DisplayValue stays null.
        /// </summary>
        public DieResultData() {
            this.__FaceValueSpecified = true;
        }
    }
    
    /// <summary>
    /// List of spawned die results, written as repeated SpawnedResult elements. It has the same
    /// shape as DieFaces, but enumerates with a typed iterator.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SpawnedResults", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class SpawnedResults {
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DieResultData), ElementName="SpawnedResult", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieResultDataCollection __SpawnedResultCollection;
        
        /// <summary>
        /// An iterator method: nothing in the body runs, and the list is not created, until the
        /// first MoveNext. Items come back typed as DieResultData. Changing the list while
        /// enumerating follows the rules of the list's own enumerator, which the inner foreach
        /// uses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.Generic.IEnumerator<DieResultData> GetEnumerator() {
            foreach (DieResultData item in this.SpawnedResultCollection) yield return item;
        }
        
        /// <summary>
        /// Returns whatever the list's Add returns; the list is created first if needed.
        /// </summary>
        public DieResultData Add(DieResultData obj) {
            return this.SpawnedResultCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieResultData this[int index] {
            get {
                return this.SpawnedResultCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.SpawnedResultCollection.Count;
            }
        }
        
        public void Clear() {
            this.SpawnedResultCollection.Clear();
        }
        
        /// <summary>
        /// Removes by item after looking it up by position. DieResultData declares no Equals, so
        /// matching falls to the list's comparison of the item itself.
        /// </summary>
        public DieResultData Remove(int index) {
            DieResultData temp = this.SpawnedResultCollection[index];
            this.SpawnedResultCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// Any non-int argument resolves here and goes to the list viewed as an ArrayList.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.SpawnedResultCollection)).Remove(obj);
        }
        
        /// <summary>
        /// Getter creates the list on first read; the setter accepts null, after which the next
        /// read creates a new empty list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieResultDataCollection SpawnedResultCollection {
            get {
                if ((this.__SpawnedResultCollection == null)) {
                    this.__SpawnedResultCollection = new DieResultDataCollection();
                }
                return this.__SpawnedResultCollection;
            }
            set {
                this.__SpawnedResultCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Root of a serialized roll result; XmlRoot lets it be the document element under this name
    /// and namespace. It carries the overall RollValue attribute and three child elements: per-pool
    /// results, a DiceRollSpecData and named totals held as plain strings.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DiceRollResultData", Namespace="http://xml.cyvobex.example/Dice/v1", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DiceRollResultData", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class DiceRollResultData {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="RollValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __RollValue;
        
        /// <summary>
        /// Starts false: a result whose RollValue was never assigned writes no RollValue attribute,
        /// while assigning 0 through the property writes it as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __RollValueSpecified;
        
        /// <summary>
        /// This and the next two child fields are null by default and are then omitted from the
        /// XML; each is created by its property getter on first read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DicePoolResults), ElementName="DicePoolResults", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DicePoolResults __DicePoolResults;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DiceRollSpecData), ElementName="DiceRollSpec", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DiceRollSpecData __DiceRollSpec;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(NamedTotals), ElementName="NamedTotals", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NamedTotals __NamedTotals;
        
        /// <summary>
        /// Nothing here sums the pool results into this value; it holds whatever was assigned or
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int RollValue {
            get {
                return this.__RollValue;
            }
            set {
                this.__RollValue = value;
                this.__RollValueSpecified = true;
            }
        }
        
        /// <summary>
        /// The first read creates an empty wrapper that is then written as an empty DicePoolResults
        /// element if nothing is added.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DicePoolResults DicePoolResults {
            get {
                if ((this.__DicePoolResults == null)) {
                    this.__DicePoolResults = new DicePoolResults();
                }
                return this.__DicePoolResults;
            }
            set {
                this.__DicePoolResults = value;
            }
        }
        
        /// <summary>
        /// Reading this on a result built for output adds a DiceRollSpec element, and because the
        /// DiceRollSpecData constructor sets Name to the empty string, that element carries a Name
        /// attribute even if nothing else is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DiceRollSpecData DiceRollSpec {
            get {
                if ((this.__DiceRollSpec == null)) {
                    this.__DiceRollSpec = new DiceRollSpecData();
                }
                return this.__DiceRollSpec;
            }
            set {
                this.__DiceRollSpec = value;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty NamedTotals wrapper, written as an empty
        /// element from then on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NamedTotals NamedTotals {
            get {
                if ((this.__NamedTotals == null)) {
                    this.__NamedTotals = new NamedTotals();
                }
                return this.__NamedTotals;
            }
            set {
                this.__NamedTotals = value;
            }
        }
    }
    
    /// <summary>
    /// List of per-pool results, written as repeated DicePoolResult elements under one
    /// DicePoolResults element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DicePoolResults", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class DicePoolResults {
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DicePoolResultData), ElementName="DicePoolResult", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DicePoolResultDataCollection __DicePoolResultCollection;
        
        /// <summary>
        /// Typed iterator; the list is created only when enumeration actually starts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.Generic.IEnumerator<DicePoolResultData> GetEnumerator() {
            foreach (DicePoolResultData item in this.DicePoolResultCollection) yield return item;
        }
        
        public DicePoolResultData Add(DicePoolResultData obj) {
            return this.DicePoolResultCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DicePoolResultData this[int index] {
            get {
                return this.DicePoolResultCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.DicePoolResultCollection.Count;
            }
        }
        
        public void Clear() {
            this.DicePoolResultCollection.Clear();
        }
        
        /// <summary>
        /// Looks the item up by position, then removes it by item and returns it.
        /// </summary>
        public DicePoolResultData Remove(int index) {
            DicePoolResultData temp = this.DicePoolResultCollection[index];
            this.DicePoolResultCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// Any non-int argument, a DicePoolResultData included, resolves to this overload.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.DicePoolResultCollection)).Remove(obj);
        }
        
        /// <summary>
        /// Getter creates the list on first read; null assigned through the setter is replaced with
        /// an empty list on the next read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DicePoolResultDataCollection DicePoolResultCollection {
            get {
                if ((this.__DicePoolResultCollection == null)) {
                    this.__DicePoolResultCollection = new DicePoolResultDataCollection();
                }
                return this.__DicePoolResultCollection;
            }
            set {
                this.__DicePoolResultCollection = value;
            }
        }
    }
    
    /// <summary>
    /// List of plain strings written as repeated NamedTotal elements. It uses the same
    /// NamedTotalCollection type as DicePoolResultDataNamedTotals, so both wrappers hold the same
    /// kind of list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NamedTotals", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class NamedTotals {
        
        /// <summary>
        /// The attribute sets Type to string, so each list item is written as the text of one
        /// NamedTotal element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="NamedTotal", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NamedTotalCollection __NamedTotalCollection;
        
        /// <summary>
        /// Typed iterator over the strings; nothing runs until the first MoveNext.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.Generic.IEnumerator<string> GetEnumerator() {
            foreach (string item in this.NamedTotalCollection) yield return item;
        }
        
        public string Add(string obj) {
            return this.NamedTotalCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string this[int index] {
            get {
                return this.NamedTotalCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.NamedTotalCollection.Count;
            }
        }
        
        public void Clear() {
            this.NamedTotalCollection.Clear();
        }
        
        /// <summary>
        /// Strings compare by value, so removal by item hits the first equal string. With the list
        /// a, b, a, Remove(2) returns a, and if the list removes the first match as ArrayList does,
        /// the entry at index 0 goes and b, a remains.
        /// </summary>
        public string Remove(int index) {
            string temp = this.NamedTotalCollection[index];
            this.NamedTotalCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// A string argument resolves here, not to Remove(int); only an int picks the positional
        /// overload.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.NamedTotalCollection)).Remove(obj);
        }
        
        /// <summary>
        /// Getter creates the list on first read, so Count, Add and the iterator never see null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NamedTotalCollection NamedTotalCollection {
            get {
                if ((this.__NamedTotalCollection == null)) {
                    this.__NamedTotalCollection = new NamedTotalCollection();
                }
                return this.__NamedTotalCollection;
            }
            set {
                this.__NamedTotalCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Result for one pool: its own RollValue attribute, the individual die results under Rolls,
    /// the pool definition and named totals. Its NamedTotals element uses the
    /// DicePoolResultDataNamedTotals class, a distinct type from the root's NamedTotals but with
    /// the same element name and list type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DicePoolResultData", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DicePoolResultData {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="RollValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __RollValue;
        
        /// <summary>
        /// Starts false like the root's flag, so a pool result writes RollValue only after it has
        /// been assigned or read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __RollValueSpecified;
        
        /// <summary>
        /// This and the next two child fields are null by default and omitted until filled by the
        /// serializer or by a property getter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Rolls), ElementName="Rolls", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Rolls __Rolls;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DicePoolData), ElementName="DicePool", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DicePoolData __DicePool;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DicePoolResultDataNamedTotals), ElementName="NamedTotals", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DicePoolResultDataNamedTotals __NamedTotals;
        
        /// <summary>
        /// Nothing here sums the die results under Rolls into this value; it holds whatever was
        /// assigned or read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int RollValue {
            get {
                return this.__RollValue;
            }
            set {
                this.__RollValue = value;
                this.__RollValueSpecified = true;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty Rolls wrapper, written as an empty element if
        /// nothing is added.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Rolls Rolls {
            get {
                if ((this.__Rolls == null)) {
                    this.__Rolls = new Rolls();
                }
                return this.__Rolls;
            }
            set {
                this.__Rolls = value;
            }
        }
        
        /// <summary>
        /// The first read creates and stores a new DicePoolData, which is then written as a
        /// DicePool element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DicePoolData DicePool {
            get {
                if ((this.__DicePool == null)) {
                    this.__DicePool = new DicePoolData();
                }
                return this.__DicePool;
            }
            set {
                this.__DicePool = value;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty wrapper, written as an empty NamedTotals
        /// element from then on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DicePoolResultDataNamedTotals NamedTotals {
            get {
                if ((this.__NamedTotals == null)) {
                    this.__NamedTotals = new DicePoolResultDataNamedTotals();
                }
                return this.__NamedTotals;
            }
            set {
                this.__NamedTotals = value;
            }
        }
    }
    
    /// <summary>
    /// Die results of one pool written as repeated DieResult elements. This is the same
    /// DieResultData type that SpawnedResults writes as SpawnedResult, so one type appears under
    /// two element names depending on its parent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Rolls", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class Rolls {
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DieResultData), ElementName="DieResult", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DieResultDataCollection __DieResultCollection;
        
        /// <summary>
        /// Typed iterator; the list is created only once enumeration starts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.Generic.IEnumerator<DieResultData> GetEnumerator() {
            foreach (DieResultData item in this.DieResultCollection) yield return item;
        }
        
        public DieResultData Add(DieResultData obj) {
            return this.DieResultCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieResultData this[int index] {
            get {
                return this.DieResultCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.DieResultCollection.Count;
            }
        }
        
        public void Clear() {
            this.DieResultCollection.Clear();
        }
        
        /// <summary>
        /// Looks the item up by position, then removes it by item and returns it.
        /// </summary>
        public DieResultData Remove(int index) {
            DieResultData temp = this.DieResultCollection[index];
            this.DieResultCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// Any non-int argument resolves here and goes to the list viewed as an ArrayList.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.DieResultCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DieResultDataCollection DieResultCollection {
            get {
                if ((this.__DieResultCollection == null)) {
                    this.__DieResultCollection = new DieResultDataCollection();
                }
                return this.__DieResultCollection;
            }
            set {
                this.__DieResultCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Holds the same kind of string list as NamedTotals under the same element names, but
    /// enumerates with the non-generic enumerator, so foreach items come back as object unless the
    /// loop names string.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DicePoolResultDataNamedTotals", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class DicePoolResultDataNamedTotals {
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="NamedTotal", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NamedTotalCollection __NamedTotalCollection;
        
        /// <summary>
        /// Returns the list's own enumerator directly, so creating the enumerator also creates an
        /// empty list if none existed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.NamedTotalCollection.GetEnumerator();
        }
        
        public string Add(string obj) {
            return this.NamedTotalCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string this[int index] {
            get {
                return this.NamedTotalCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.NamedTotalCollection.Count;
            }
        }
        
        public void Clear() {
            this.NamedTotalCollection.Clear();
        }
        
        /// <summary>
        /// Same removal by value as NamedTotals: with the list x, y, x, Remove(2) returns x, and
        /// the entry removed is whichever x the list's Remove matches first.
        /// </summary>
        public string Remove(int index) {
            string temp = this.NamedTotalCollection[index];
            this.NamedTotalCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// A string argument resolves to this overload rather than to Remove(int).
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.NamedTotalCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NamedTotalCollection NamedTotalCollection {
            get {
                if ((this.__NamedTotalCollection == null)) {
                    this.__NamedTotalCollection = new NamedTotalCollection();
                }
                return this.__NamedTotalCollection;
            }
            set {
                this.__NamedTotalCollection = value;
            }
        }
    }
    
    /// <summary>
    /// A modifier with an integer Value and four optional string attributes. Value is flagged as
    /// specified from construction, so it is written as 0 when never set, while the strings start
    /// null and are omitted until set.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ModifierData", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ModifierData {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __Value;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __ValueSpecified;
        
        /// <summary>
        /// This and the following string fields are written as attributes only when non-null; an
        /// empty string is still written as an empty attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ModifierType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __ModifierType;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Description", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Description;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Condition", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Condition;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="AppliesTo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __AppliesTo;
        
        /// <summary>
        /// Setting raises __ValueSpecified, which the constructor has already raised, so the flag
        /// only matters if it is cleared in between.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Value {
            get {
                return this.__Value;
            }
            set {
                this.__Value = value;
                this.__ValueSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ModifierType {
            get {
                return this.__ModifierType;
            }
            set {
                this.__ModifierType = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Description {
            get {
                return this.__Description;
            }
            set {
                this.__Description = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Condition {
            get {
                return this.__Condition;
            }
            set {
                this.__Condition = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string AppliesTo {
            get {
                return this.__AppliesTo;
            }
            set {
                this.__AppliesTo = value;
            }
        }
        
        /// <summary>
        /// Flagging Value up front means a freshly built modifier serializes with Value set to 0
        /// and no other attributes.
        /// </summary>
        public ModifierData() {
            this.__ValueSpecified = true;
        }
    }
    
    /// <summary>
    /// Specification of a roll: its Name, a ModifierTotal, and child elements for pools, modifiers,
    /// evaluators and an image. XmlRoot lets it be a document element on its own as well as a child
    /// of DiceRollResultData.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DiceRollSpecData", Namespace="http://xml.cyvobex.example/Dice/v1", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DiceRollSpecData", Namespace="http://xml.cyvobex.example/Dice/v1")]
    [System.SerializableAttribute()]
    public class DiceRollSpecData {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ModifierTotal", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __ModifierTotal;
        
        /// <summary>
        /// Starts false, so ModifierTotal appears in the XML only after assignment or when read
        /// from XML that carries it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __ModifierTotalSpecified;
        
        /// <summary>
        /// This and the following child fields are null by default and omitted until filled by the
        /// serializer or created by their property getters.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DicePools), ElementName="DicePools", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DicePools __DicePools;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Modifiers), ElementName="Modifiers", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Modifiers __Modifiers;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Evaluators), ElementName="Evaluators", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Evaluators __Evaluators;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ContentRefData), ElementName="Image", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.example/Dice/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Nortenia.CyvoBex.Data.Common.V1.ContentRefData __Image;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name {
            get {
                return this.__Name;
            }
            set {
                this.__Name = value;
            }
        }
        
        /// <summary>
        /// Nothing in this class computes this from Modifiers; it holds whatever was assigned or
        /// read, and setting it raises the Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int ModifierTotal {
            get {
                return this.__ModifierTotal;
            }
            set {
                this.__ModifierTotal = value;
                this.__ModifierTotalSpecified = true;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty DicePools, which is then written as a
        /// DicePools element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DicePools DicePools {
            get {
                if ((this.__DicePools == null)) {
                    this.__DicePools = new DicePools();
                }
                return this.__DicePools;
            }
            set {
                this.__DicePools = value;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty Modifiers, written as an element from then
        /// on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Modifiers Modifiers {
            get {
                if ((this.__Modifiers == null)) {
                    this.__Modifiers = new Modifiers();
                }
                return this.__Modifiers;
            }
            set {
                this.__Modifiers = value;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty Evaluators, written as an element from then
        /// on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Evaluators Evaluators {
            get {
                if ((this.__Evaluators == null)) {
                    this.__Evaluators = new Evaluators();
                }
                return this.__Evaluators;
            }
            set {
                this.__Evaluators = value;
            }
        }
        
        /// <summary>
        /// The first read creates and stores an empty ContentRefData, after which an Image element
        /// is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nortenia.CyvoBex.Data.Common.V1.ContentRefData Image {
            get {
                if ((this.__Image == null)) {
                    this.__Image = new Nortenia.CyvoBex.Data.Common.V1.ContentRefData();
                }
                return this.__Image;
            }
            set {
                this.__Image = value;
            }
        }
        
        /// <summary>
        /// Name starts as the empty string rather than null, so the Name attribute is written even
        /// before a name is assigned; ModifierTotal stays unflagged.
        /// </summary>
        public DiceRollSpecData() {
            this.Name = System.String.Empty;
        }
    }
}
