/*
 * Drives the Compare form end to end. Building it with command-line style arguments and showing it
 * runs the comparison and writes the marked text to the output path. Errors are reported through
 * lblStatus and btnClose. The last test sends completion messages directly, expecting a failure to
 * keep the window open with its message and a success to dispose it.
 */
using System.Drawing;
using System.IO;
using Xunit;

// Utils.MessageSent is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
			// The upper-case extension is expected to pass the extension check.
			string newFile = Path.Combine(folder, "new.TXT");
			string output = Path.Combine(folder, "out", "compare.txt");
			File.WriteAllText(oldFile, "the quick brown fox jumps over the lazy dog");
			File.WriteAllText(newFile, "the quick red fox jumps high over the dog");
			using (Compare form = new Compare(new string[] { "1", oldFile, newFile, output }))
			{
				form.Show();
				// Removed words are written before inserted ones at the same spot, so brown comes
				// before red.
				Assert.Equal("the quick [-brown-] {+red+} fox jumps {+high+} over the [-lazy-] dog", File.ReadAllText(output));
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void InvalidArgumentsShowRedMessageAndEnableClose()
		{
			using (Compare form = new Compare(new string[] { "x", "old.txt", "new.txt", "out.txt" }))
			{
				form.Show();
				Assert.Equal("Invalid parameters", form.Controls["lblStatus"].Text);
				Assert.Equal(Color.Red, form.Controls["lblStatus"].ForeColor);
				Assert.True(form.Controls["btnClose"].Enabled);
			}
		}

		[Fact]
		public void SuccessfulCompletionClosesWindowFailedOneLeavesItOpen()
		{
			using (Compare form = new Compare(new string[0]))
			{
				form.Show();
				DorraTia.Utils.Utils.SendCompletedMessage(false, "Word failed");
				Assert.True(form.Visible);
				Assert.Equal("Word failed", form.Controls["lblStatus"].Text);
				// A successful completion closes the form, which disposes it inside the using
				// block.
				DorraTia.Utils.Utils.SendCompletedMessage(true, "");
				Assert.True(form.IsDisposed);
			}
		}
	}
}
