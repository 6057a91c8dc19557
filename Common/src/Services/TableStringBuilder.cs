/*
 * Formats items as a plain-text table whose columns pair a title with a function that gives an
 * item's cell text. AddColumn keeps the title list and the function list index-aligned, so column
 * i uses entry i of both. CreateString measures each column, then writes a header row, a dash
 * separator row and one row per item, each line ending in Environment.NewLine. Field functions run
 * once while measuring and again while writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Services
{
	public sealed class TableStringBuilder<T>
	{
		private readonly List<string> columnNames;
		private readonly List<Func<T, string>> stringFunctions;

		public TableStringBuilder()
		{
			columnNames = new List<string>();
			stringFunctions = new List<Func<T, string>>();
		}

		public void AddColumn(string columnName, Func<T, string> fieldFunction)
		{
			columnNames.Add(columnName);
			stringFunctions.Add(fieldFunction);
		}

		private static string PadLeft(string s, char c, int length)
		{
			while (s.Length < length)
			{
				s = c + s;
			}
			return s;
		}

		private int ComputeMaxWidth(int column, IEnumerable<T> elements)
		{
			int lengthInTitle = columnNames[column].Length;

			var lambda = stringFunctions[column];
			// Appending the title length keeps Max from failing on an empty list, which leaves the
			// column exactly as wide as its title.
			return elements
				.Select(element => lambda(element))
				.Select(s => s.Length)
				.Concat(new[] { lengthInTitle })
				.Max();
		}

		private List<int> ComputeColumnWidths(IReadOnlyCollection<T> elements)
		{
			var columnWidths = new List<int>();
			for (int i = 0; i < columnNames.Count(); i++)
			{
				var width = ComputeMaxWidth(i, elements);
				columnWidths.Add(width);
			}
			return columnWidths;
		}

		public string CreateString(List<T> elements)
		{
			var widths = ComputeColumnWidths(elements);

			var stringBuild = new StringBuilder();

			for (int i = 0; i < columnNames.Count(); i++)
			{
				if (i > 0) stringBuild.Append("|");
				// A negative alignment left-aligns and pads to the width, so titles Id and Name
				// with a longest Name cell of 8 give "Id|Name    " over "--+--------".
				var formatting = "{0," + $"-{widths[i]}" + "}";
				stringBuild.AppendFormat(formatting, columnNames[i]);
			}

			stringBuild.Append(Environment.NewLine);

			for (int i = 0; i < columnNames.Count(); i++)
			{
				if (i > 0) stringBuild.Append("+");
				stringBuild.Append(PadLeft("", '-', widths[i]));
			}

			stringBuild.Append(Environment.NewLine);

			foreach (var element in elements)
			{
				for (int i = 0; i < columnNames.Count(); i++)
				{
					if (i > 0) stringBuild.Append("|");
					var content = stringFunctions[i](element);
					var formatting = "{0," + $"-{widths[i]}" + "}";
					stringBuild.AppendFormat(formatting, content);
				}
				stringBuild.Append(Environment.NewLine);
			}
			return stringBuild.ToString();
		}
	}
}
