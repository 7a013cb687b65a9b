using System.IO;
using System.Windows.Forms;
using DorraTia;
using Xunit;

namespace DorraTia.Tests
{
	public class CompareTests
	{
		[Fact]
		public void ComparesTwoDocumentsAtWordLevel()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			string oldFile = Path.Combine(folder, "old.txt");
			string newFile = Path.Combine(folder, "new.txt");
			string output = Path.Combine(folder, "out", "compare.txt");
			File.WriteAllText(oldFile, "the quick brown fox jumps over the lazy dog");
			File.WriteAllText(newFile, "the quick red fox jumps high over the dog");
			using (Compare form = new Compare(new string[] { "1", oldFile, newFile, output }))
			{
				form.Show();
				Assert.Equal("the quick [-brown-] {+red+} fox jumps {+high+} over the [-lazy-] dog", File.ReadAllText(output));
			}
			Directory.Delete(folder, true);
		}
	}
}
