/*
 * Checks that bad arguments, missing files and wrong extensions are refused, by collecting the
 * failure texts that Utils.Utils raises through its static MessageSent event. xUnit builds a new
 * instance for each test, so every test gets its own temporary folder and its own handler. Dispose
 * unsubscribes that handler so later tests don't collect these messages, then deletes the folder
 * with everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DorraTia.Utils;
using Xunit;

namespace DorraTia.Tests
{
	/// <summary>
	/// The argument and file checks, read from the completion messages that Utils sends.
	/// </summary>
	public class ChecksTests : IDisposable
	{
		private readonly List<string> Messages = new List<string>();

		private readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public ChecksTests()
		{
			Directory.CreateDirectory(this.Folder);
			Utils.Utils.MessageSent += new SendMessage(this.Utils_MessageSent);
		}

		public void Dispose()
		{
			// A new delegate for the same method on the same instance compares equal, so this
			// removes the handler added in the constructor.
			Utils.Utils.MessageSent -= new SendMessage(this.Utils_MessageSent);
			Directory.Delete(this.Folder, true);
		}

		private void Utils_MessageSent(bool completed, bool changecompletedpercentage, int completedpercentage, bool result, string resultmessage)
		{
			// Only messages of completed, failed runs are kept; progress updates and successful
			// completions are dropped.
			bool flag = completed && !result;
			if (flag)
			{
				this.Messages.Add(resultmessage);
			}
		}

		/// <summary>
		/// Creates a small file under the test folder and returns its full path.
		/// </summary>
		private string WriteFile(string name)
		{
			string path = Path.Combine(this.Folder, name);
			File.WriteAllText(path, "text");
			return path;
		}

		[Theory]
		[InlineData(new string[0], "Invalid parameters")]
		[InlineData(new string[] { "0" }, "Invalid parameter 'Type'")]
		[InlineData(new string[] { "7" }, "Invalid parameter 'Type'")]
		[InlineData(new string[] { "1", "old.txt", "new.txt" }, "Invalid parameters for type 'Compare Word Documents'")]
		public void InvalidArgumentsAreRefused(string[] args, string message)
		{
			Utils.Utils.ValidateArguments(args);
			Assert.Equal(new string[] { message }, this.Messages);
		}

		[Theory]
		[InlineData(null, "new.txt", "3", "Public file does not exists")]
		[InlineData("old.txt", null, "3", "Current file does not exists")]
		[InlineData("old.pdf", "new.txt", "2", "One of the files has not the correct extension")]
		[InlineData("old.txt", "new.pdf", "2", "One of the files has not the correct extension")]
		public void MissingFilesAndWrongExtensionsAreRefused(string oldName, string newName, string code, string message)
		{
			// A null name stands for a file that is never written, so the path points at nothing.
			string oldFile = oldName == null ? Path.Combine(this.Folder, "missing.txt") : this.WriteFile(oldName);
			string newFile = newName == null ? Path.Combine(this.Folder, "missing.txt") : this.WriteFile(newName);
			// Convert returns the result code as a string; these rows pair code 3 with a missing
			// file and code 2 with a wrong extension.
			Assert.Equal(code, CompareUtils.Convert(oldFile, newFile, Path.Combine(this.Folder, "out.txt")));
			Assert.Equal(new string[] { message }, this.Messages);
		}

		[Fact]
		public void OldOutputIsDeletedAndMissingFolderCreated()
		{
			// The output file exists before the call, so its absence afterwards shows that Convert
			// removed it, even though the run then fails on the extension.
			string output = this.WriteFile("out.txt");
			CompareUtils.Convert(this.WriteFile("old.pdf"), this.WriteFile("new.txt"), output);
			Assert.False(File.Exists(output));
			string folder = Path.Combine(this.Folder, "missing");
			CompareUtils.Convert(this.WriteFile("old.pdf"), this.WriteFile("new.txt"), Path.Combine(folder, "out.txt"));
			Assert.True(Directory.Exists(folder));
			// A bare file name lies in the current folder, which needs no creating.
			Assert.Equal("2", CompareUtils.Convert(this.WriteFile("old.pdf"), this.WriteFile("new.txt"), Path.GetRandomFileName()));
		}
	}
}
