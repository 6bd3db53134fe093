/*
 * Holds a project's settings: the list of data files, the user formulas, and display options such
 * as line thickness, visibility flags, theme and mode. UserFormulaData marks Name and Unit as XML
 * attributes and Formula as the element text, and the parameterless constructor lets XmlSerializer
 * create instances.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Oscilloscope.Data
{

	public class ProjectFileData
	{
		public List<string> DataFiles = new List<string>();

		public List<UserFormulaData> UserFormulas = new List<UserFormulaData>();

		public double StrokeThickness;
		public double CursorThickness;
		public bool MarkersVisible;

		public bool VectorAxesVisible;
		public bool VectorLabelsVisible;
		public bool FrequencyValuesVisible;

		public bool UseBarsForDiscrete;
		public bool MoveVisibleCursor;

		public bool EnableChartVerticalResize;

		public int ThemeColor;
		public int Mode;
	}

	public class UserFormulaData
	{
		public UserFormulaData() { }

		/// <summary>
		/// The arguments come in the order name, formula, unit, which differs from the field order.
		/// </summary>
		public UserFormulaData(string name, string formula, string unit)
		{
			Name = name;
			Unit = unit;
			Formula = formula;
		}

		[XmlAttribute]
		public string Name;
		[XmlAttribute]
		public string Unit;
		[XmlText]
		public string Formula;
	}

}
