// Stand-in for Microsoft Word's interop assembly: a document that holds plain text.
namespace Microsoft.Office.Interop.Word
{
	public class Document
	{
		internal string Text;

		internal Document(string text)
		{
			this.Text = text;
		}

		public void SaveAs(ref object FileName, ref object Option2, ref object Option3, ref object Option4, ref object Option5, ref object Option6, ref object Option7, ref object Option8, ref object Option9, ref object Option10, ref object Option11, ref object Option12, ref object Option13, ref object Option14, ref object Option15, ref object Option16)
		{
			System.IO.File.WriteAllText((string)FileName, this.Text);
		}

		/// <summary>
		/// Does nothing here, whereas Word closes the document.
		/// </summary>
		public void Close(object SaveOptions, object Option2, object Option3)
		{
		}
	}
}
