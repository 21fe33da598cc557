/*
 * Lets one routine both save and load XML. With Read, each Convert fills its ref argument from a
 * node's text or attribute; with Write, it stores the value into the node. GetNode matches this by
 * selecting the i-th child named name when reading, and by creating and appending a new element in
 * doc when writing. The typed overloads pass through the string versions and parse the result on
 * both paths.
 */
using System;
using System.Text;
using System.Xml;

namespace Talvabex
{
	public class XmlConvert
	{
		public enum ConvertType
		{
			Read,
			Write
		}
		public const int errSuccess = 0;
		public const int errIOError = -1;
		public const int errFileTypeError = -2;

		protected System.Xml.XmlDocument doc;
		private System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;

		#region コンストラクタ / デストラクタ
		
		public XmlConvert()
		{
			doc = new XmlDocument();
		}
		#endregion

		#region メソッド
		public XmlElement GetNode(ConvertType type, XmlNode node, string name, int i)
		{
			if (type == XmlConvert.ConvertType.Read)
			{
				// A negative index reads the first match; an index past the matches yields null,
				// and a Read Convert on that null node throws.
				int m = (i < 0) ? 0 : i;
				return node.SelectNodes(name)[m] as XmlElement;
			}
			else
				if (type == XmlConvert.ConvertType.Write)
				{
					// node must belong to doc, or AppendChild throws.
					XmlElement n = doc.CreateElement(name);
					node.AppendChild(n);
					return n;
				}
			return null;
		}

		#region Innertext(文字列)を読み込みはConvert、書き出しはdoc.CreateElementNodeで保存

		public void Convert(ConvertType type, XmlNode node, ref string value)
		{
			if (type == XmlConvert.ConvertType.Read)
				value = node.InnerText;
			else
				if (type == XmlConvert.ConvertType.Write)
					node.InnerText = value;
		}
		public void Convert(ConvertType type, XmlElement node, ref int value)
		{
			// On Write the value is written as text and parsed back unchanged; on Read, element
			// text that is not an integer throws.
			string str = value.ToString();
			Convert(type, node, ref str);
			// Element ints use the invariant culture. Doubles below are written in the current
			// culture and read with '.' or ',' as the decimal point, so files carrying decimals
			// read back on any locale.
			value = int.Parse(str, this.invCulture);
		}
		public void Convert(ConvertType type, XmlElement node, ref double value)
		{
			var culture = this.invCulture;
			string str = value.ToString();
			Convert(type, node, ref str);
			value = double.Parse(str.Replace(',', '.'), culture);
		}
		public void Convert(ConvertType type, XmlElement node, ref bool value)
		{
			string str = value.ToString();
			Convert(type, node, ref str);
			// bool.Parse ignores case, so it reads the "True" or "False" that bool.ToString
			// writes; any other text throws.
			value = bool.Parse(str);
		}
		#endregion

		#region Attributeキーワードを読み込みはConvert、書き出しはdoc.CreateElementNodeで保存

		public void Convert(ConvertType type, XmlElement node, string attname, ref string value)
		{
			if (type == XmlConvert.ConvertType.Read)
				value = node.GetAttribute(attname);
			else
				if (type == XmlConvert.ConvertType.Write)
					node.SetAttribute(attname, value);
		}
		public void Convert(ConvertType type, XmlElement node, string attname, ref int value)
		{
			var str = value.ToString();
			this.Convert(type, node, attname, ref str);
			// Unlike the element overloads, attribute text that fails to parse, including an
			// absent attribute read as empty, gives 0 here and false for bool instead of throwing.
			try
			{
				value = int.Parse(str, this.invCulture);
			}
			catch { value = 0; }
		}
		public void Convert(ConvertType type, XmlElement node, string attname, ref double value)
		{
			var culture = this.invCulture;
			var str = value.ToString();
			this.Convert(type, node, attname, ref str);
			try
			{
				value = double.Parse(str.Replace(',', '.'), culture);
			}
			catch { value = 0; }
		}
		public void Convert(ConvertType type, XmlElement node, string attname, ref bool value)
		{
			var str = value.ToString();
			this.Convert(type, node, attname, ref str);
			try
			{
				value = bool.Parse(str);
			}
			catch { value = false; }
		}
		#endregion

		#endregion
	}
}
