// Stand-in for Microsoft Word's interop assembly: a plain Word application that opens text
// files and compares them word by word. Word itself cannot run here.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
	public class Application
	{
		public bool Visible { get; set; }

		public WdAlertLevel DisplayAlerts { get; set; }

		public Documents Documents { get; } = new Documents();

		public Window ActiveWindow { get; } = new Window();

		public Options Options { get; } = new Options();

		/// <summary>
		/// Unchanged words stay as they are, removed words show as [-words-] and inserted words
		/// as {+words+}; the longest common sequence of words stays unmarked.
		/// </summary>
		public Document CompareDocuments(Document OriginalDocument, Document RevisedDocument, WdCompareDestination Destination, WdGranularity Granularity, bool Option1, bool Option2, bool Option3, bool Option4, bool Option5, bool Option6, bool Option7, bool Option8, bool Option9, bool Option10, string Author, bool Option11)
		{
			// Unlike Word, which returns a document holding tracked revisions, this stub returns
			// plain text with bracket marks and ignores the destination, granularity, option flags
			// and author.
			string[] original = OriginalDocument.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			string[] revised = RevisedDocument.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int[,] common = new int[original.Length + 1, revised.Length + 1];
			for (int i = original.Length - 1; i >= 0; i--)
			{
				for (int j = revised.Length - 1; j >= 0; j--)
				{
					bool flag = original[i] == revised[j];
					common[i, j] = flag ? common[i + 1, j + 1] + 1 : Math.Max(common[i + 1, j], common[i, j + 1]);
				}
			}
			List<string> words = new List<string>();
			List<string> removed = new List<string>();
			List<string> inserted = new List<string>();
			int x = 0;
			int y = 0;
			while (x < original.Length || y < revised.Length)
			{
				bool flag = x < original.Length && y < revised.Length && original[x] == revised[y];
				if (flag)
				{
					Application.AddMarks(words, removed, inserted);
					words.Add(original[x]);
					x++;
					y++;
				}
				else
				{
					flag = y == revised.Length || (x < original.Length && common[x + 1, y] >= common[x, y + 1]);
					if (flag)
					{
						removed.Add(original[x]);
						x++;
					}
					else
					{
						inserted.Add(revised[y]);
						y++;
					}
				}
			}
			Application.AddMarks(words, removed, inserted);
			return new Document(string.Join(" ", words));
		}

		private static void AddMarks(List<string> words, List<string> removed, List<string> inserted)
		{
			bool flag = removed.Count > 0;
			if (flag)
			{
				words.Add("[-" + string.Join(" ", removed) + "-]");
				removed.Clear();
			}
			flag = inserted.Count > 0;
			if (flag)
			{
				words.Add("{+" + string.Join(" ", inserted) + "+}");
				inserted.Clear();
			}
		}

		/// <summary>
		/// Does nothing here, whereas Word closes the application.
		/// </summary>
		public void Quit(object SaveOptions, object Option2, object Option3)
		{
		}
	}

	public class Documents
	{
		/// <summary>
		/// Reads the file's text; a file that can't be read throws.
		/// </summary>
		public Document Open(ref object FileName, ref object Option2, ref object Option3, ref object Option4, ref object Option5, ref object Option6, ref object Option7, ref object Option8, ref object Option9, ref object Option10, ref object Option11, ref object Option12, ref object Option13, ref object Option14, ref object Option15, ref object Option16)
		{
			return new Document(System.IO.File.ReadAllText((string)FileName));
		}
	}

	public class Window
	{
		public Pane ActivePane { get; } = new Pane();
	}

	public class Pane
	{
		public View View { get; } = new View();
	}

	public class View
	{
		public WdViewType Type { get; set; }
	}

	public class Options
	{
		public bool WarnBeforeSavingPrintingSendingMarkup { get; set; }
	}
}
