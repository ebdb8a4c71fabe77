/*
 * Describes health either numerically through NumericalHealthData or as free text, serialized as
 * optional Numerical and Descriptive child elements. Numerical is built the first time it is read,
 * while Descriptive starts as an empty string.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Nortenia.CyvoBex.Data.Character.V1
{
	[XmlType(TypeName="HealthData", Namespace="http://xml.tabletop.example/Character/v1")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable()]
	public class HealthData
	{
		[XmlElement(Type=typeof(NumericalHealthData), ElementName="Numerical", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NumericalHealthData __Numerical;

		[XmlElement(ElementName="Descriptive", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Descriptive;

		[XmlIgnore()]
		public NumericalHealthData Numerical
		{
			get
			{
				if ((this.__Numerical == null))
				{
					this.__Numerical = new NumericalHealthData();
				}
				return this.__Numerical;
			}
			set
			{
				this.__Numerical = value;
			}
		}

		[XmlIgnore()]
		public string Descriptive
		{
			get
			{
				return this.__Descriptive;
			}
			set
			{
				this.__Descriptive = value;
			}
		}

		/// <summary>
		/// Set through the property so a new instance writes an empty Descriptive element instead
		/// of leaving it out.
		/// </summary>
		public HealthData() 
		{
			Descriptive = string.Empty;
		}
	}

    /// <summary>
    /// Chooses how a health number is read, written by member name; MoreIsBetter, as the first
    /// member, is the value of an unset field.
    /// </summary>
    [Serializable()]
    public enum HealthNumberInterpretation
    {
        [XmlEnum(Name = "MoreIsBetter")]
        MoreIsBetter,

        [XmlEnum(Name = "LessIsBetter")]
        LessIsBetter,
    }
}
