using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace DorraTia.Utils
{
	public static class CompareUtils
	{
		/// <summary>
		/// Returns "1" on success, "2" for an unsupported extension and "3" for missing files or
		/// any failure; the outcome is also reported via a completion message.
		/// </summary>
		public static string Convert(string publishedfile, string currentfile, string tempfile)
		{
			Utils.SendProgressMessage(5, true, "Checking files");
			List<string> list = new List<string>();
			list.Add(".doc");
			list.Add(".docx");
			list.Add(".txt");
			List<string> list2 = list;
			List<string> list3 = new List<string>();
			list3.Add(".xls");
			list3.Add(".xlsx");
			List<string> list4 = list3;
			// Extensions are lower-cased so ".DOCX" matches the allowed list.
			string text = (System.IO.Path.GetExtension(publishedfile) ?? "").ToLower();
			string text2 = (System.IO.Path.GetExtension(currentfile) ?? "").ToLower();
			bool flag = !System.IO.File.Exists(publishedfile);
			string result;
			if (flag)
			{
				Utils.SendCompletedMessage(false, "Public file does not exists");
				result = "3";
			}
			else
			{
				flag = !System.IO.File.Exists(currentfile);
				if (flag)
				{
					Utils.SendCompletedMessage(false, "Current file does not exists");
					result = "3";
				}
				else
				{
					// Deleting the old result first means a stale file is never opened if the save
					// fails.
					flag = System.IO.File.Exists(tempfile);
					if (flag)
					{
						try
						{
							System.IO.File.Delete(tempfile);
						}
						catch (Exception ex)
						{
							Utils.SendCompletedMessage(false, ex.ToString());
							result = "3";
							return result;
						}
					}
					flag = !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(tempfile)));
					if (flag)
					{
						try
						{
							System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(tempfile)));
						}
						catch (Exception ex2)
						{
							Utils.SendCompletedMessage(false, ex2.ToString());
							result = "3";
							return result;
						}
					}
					Microsoft.Office.Interop.Word.Application application = null;
					Microsoft.Office.Interop.Word.Document document = null;
					Microsoft.Office.Interop.Word.Document document2 = null;
					Microsoft.Office.Interop.Word.Document document3 = null;
					// Type.Missing fills optional COM parameters so Word uses its defaults.
					object missing = System.Type.Missing;
					string result2;
					try
					{
						// Both files need a Word-readable extension; the spreadsheet list is never
						// checked.
						flag = (list2.Contains(text) && list2.Contains(text2));
						if (flag)
						{
							Utils.SendProgressMessage(5, true, "Starting Word Application");
							application = new Microsoft.Office.Interop.Word.Application();
							application.Visible = false;
							// Suppresses dialogs that would block a hidden Word instance with no
							// one to answer.
							application.DisplayAlerts = WdAlertLevel.wdAlertsNone;
							object readOnly = true;
							object obj = false;
							Utils.SendProgressMessage(20, true, "Open old file");
							object fileName = publishedfile;
							// The older file opens read-only; the newer one does not.
							document = application.Documents.Open(ref fileName, ref missing, ref obj, ref obj, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref readOnly, ref missing, ref missing, ref missing, ref missing);
							Utils.SendProgressMessage(35, true, "Open latest file");
							fileName = currentfile;
							document2 = application.Documents.Open(ref fileName, ref missing, ref obj, ref obj, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
							Utils.SendProgressMessage(50, true, "Compare files");
							// Differences are marked at word level, with the comparison returned
							// as a new document.
							document3 = application.CompareDocuments(document, document2, WdCompareDestination.wdCompareDestinationOriginal, WdGranularity.wdGranularityWordLevel, true, true, true, true, true, true, true, true, true, true, "", false);
							application.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;
							// The markup warning is turned off only for the save and restored
							// afterwards only if it was on before.
							bool warnBeforeSavingPrintingSendingMarkup = application.Options.WarnBeforeSavingPrintingSendingMarkup;
							flag = warnBeforeSavingPrintingSendingMarkup;
							if (flag)
							{
								application.Options.WarnBeforeSavingPrintingSendingMarkup = false;
							}
							fileName = tempfile;
							document3.SaveAs(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
							flag = warnBeforeSavingPrintingSendingMarkup;
							if (flag)
							{
								application.Options.WarnBeforeSavingPrintingSendingMarkup = true;
							}
							Utils.SendProgressMessage(65, true, "Close Word Application");
							// Closing here before opening the result lets the default program open
							// the file without Word locking it.
							CompareUtils.CloseDocument(document3);
							CompareUtils.CloseDocument(document);
							CompareUtils.CloseDocument(document2);
							CompareUtils.CloseApplication(application);
							Process.Start(tempfile);
							Utils.SendCompletedMessage(true, "");
							result2 = "1";
							return result2;
						}
						else
						{
							Utils.SendCompletedMessage(false, "One of the files has not the correct extension");
							result2 = "2";
							return result2;
						}
					}
					catch (Exception ex3)
					{
						Utils.SendCompletedMessage(false, ex3.ToString());
					}
					finally
					{
						// Runs again after a successful close; the closers tolerate this because
						// they swallow exceptions.
						CompareUtils.CloseDocument(document3);
						CompareUtils.CloseDocument(document);
						CompareUtils.CloseDocument(document2);
						CompareUtils.CloseApplication(application);
					}
					result2 = "3";
					result = result2;
				}
			}
			return result;
		}

		/// <summary>
		/// Closes without saving, so the source documents are never modified; errors are ignored.
		/// </summary>
		private static void CloseDocument(Microsoft.Office.Interop.Word.Document doc)
		{
			try
			{
				bool flag = doc != null;
				if (flag)
				{
					doc.Close(WdSaveOptions.wdDoNotSaveChanges, System.Type.Missing, System.Type.Missing);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Quits without saving so no instance stays open after the run; errors are ignored.
		/// </summary>
		private static void CloseApplication(Microsoft.Office.Interop.Word.Application wordApp)
		{
			try
			{
				bool flag = wordApp != null;
				if (flag)
				{
					wordApp.Quit(WdSaveOptions.wdDoNotSaveChanges, System.Type.Missing, System.Type.Missing);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
