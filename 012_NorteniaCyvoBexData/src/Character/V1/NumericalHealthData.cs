/*
 * Holds a numeric health reading: Min, Max and Current as integer attributes plus an
 * Interpretation attribute telling whether higher or lower is better. Each value has a Specified
 * flag the serializer checks, so a value is written only after it is set through its property or
 * read from a document. No ordering among Min, Current and Max is enforced here.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Nortenia.CyvoBex.Data.Character.V1
{
	[XmlType(TypeName="NumericalHealthData", Namespace="http://xml.tabletop.example/Character/v1")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable()]
	public class NumericalHealthData
	{
		[XmlAttribute(AttributeName="Min", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __Min;

		/// <summary>
		/// False by default, so a fresh instance writes no Min attribute even though __Min is 0;
		/// the serializer sets it true when it reads Min.
		/// </summary>
		[XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __MinSpecified;

		[XmlAttribute(AttributeName="Max", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __Max;

		[XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __MaxSpecified;

		[XmlAttribute(AttributeName="Current", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __Current;

		[XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CurrentSpecified;

		/// <summary>
		/// No DataType is given; the enum is written by its XmlEnum name, such as LessIsBetter.
		/// </summary>
		[XmlAttribute(AttributeName="Interpretation")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public HealthNumberInterpretation __Interpretation;

		[XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __InterpretationSpecified;

		[XmlIgnore()]
		public int Min
		{
			get
			{
				return this.__Min;
			}
			set
			{
				this.__Min = value;
				// Setting Min = 0 through the property sets the flag and writes Min="0"; assigning
				// __Min directly leaves the flag unchanged, and Max, Current and Interpretation
				// follow the same rule.
				this.__MinSpecified = true;
			}
		}

		[XmlIgnore()]
		public int Max
		{
			get
			{
				return this.__Max;
			}
			set
			{
				this.__Max = value;
				this.__MaxSpecified = true;
			}
		}

		[XmlIgnore()]
		public int Current
		{
			get
			{
				return this.__Current;
			}
			set
			{
				this.__Current = value;
				this.__CurrentSpecified = true;
			}
		}

		[XmlIgnore()]
		public HealthNumberInterpretation Interpretation
		{
			get
			{
				return this.__Interpretation;
			}
			set
			{
				this.__Interpretation = value;
				this.__InterpretationSpecified = true;
			}
		}
	}
}
