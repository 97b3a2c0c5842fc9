/*
 * Pairs a displayable value with optional HTML table attributes. HTMLFormatContainer turns each
 * non-empty property into a name="value" attribute string, and HTMLObject renders its content and
 * its formatting separately through ToString and GetFormatting, each giving an empty string when
 * null.
 */
using System;
using System.Text;

public class HTMLFormatContainer
{
	public string Width { get; set; }

	public string ColumnSpan { get; set; }

	public string BackgroundColor { get; set; }

	public string Alignment { get; set; }

	public string CellSpacing { get; set; }

	public string CellPadding { get; set; }

	public string Border { get; set; }

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();

		// Attributes follow this fixed order and are padded with a space on both sides, so Width
		// "100%" plus Border "1" gives two attributes separated by two spaces, and no set
		// properties give an empty string.
		if (!String.IsNullOrEmpty(Width))  sb.AppendFormat(" width=\"{0}\" ", Width);

		if (!String.IsNullOrEmpty(BackgroundColor)) sb.AppendFormat(" bgcolor=\"{0}\" ", BackgroundColor);

		if (!String.IsNullOrEmpty(Alignment)) sb.AppendFormat(" align=\"{0}\" ", Alignment);

		if (!String.IsNullOrEmpty(CellSpacing)) sb.AppendFormat(" cellspacing=\"{0}\" ", CellSpacing);

		if (!String.IsNullOrEmpty(CellPadding)) sb.AppendFormat(" cellpadding=\"{0}\" ", CellPadding);

		if (!String.IsNullOrEmpty(Border)) sb.AppendFormat(" border=\"{0}\" ", Border);

		if (!String.IsNullOrEmpty(ColumnSpan)) sb.AppendFormat(" colspan=\"{0}\" ", ColumnSpan);

		return sb.ToString();
	}
}

public class HTMLObject
{
	public HTMLObject(string content, HTMLFormatContainer format = null)
	{
		Content = content;
		Formatting = format;
	}

	public HTMLObject(byte content, HTMLFormatContainer format = null)
	{
		// Typed overloads store the value boxed in Content, so it is later rendered by that type's
		// own ToString, such as culture-formatted doubles.
		Content = content;
		Formatting = format;
	}

	public HTMLObject(uint content, HTMLFormatContainer format = null)
	{
		Content = content;
		Formatting = format;
	}

	public HTMLObject(double content, HTMLFormatContainer format = null)
	{
		Content = content;
		Formatting = format;
	}

	public HTMLObject(Object content, HTMLFormatContainer format = null)
	{
		Content = content;
		Formatting = format;
	}


	public Object Content { get; set; }

	public HTMLFormatContainer Formatting { get; set; }


	public override string ToString()
	{
		if (Content != null)
		{
			return Content.ToString();
		}
		else
		{
			return "";
		}
	}

	public string GetFormatting()
	{
		if (Formatting != null)
		{
			return Formatting.ToString();
		}
		else
		{
			return "";
		}
	}
}
