/*
 * Compares two Word-readable files by driving Word through COM interop and saves the marked-up
 * result to a third path, reporting each stage as Utils progress and completion messages. Both
 * input files must exist, and an existing output file is deleted and its folder created before
 * Word starts. Word is used only when both extensions are .doc, .docx or .txt. Convert returns "1"
 * on success, "2" for an unsupported extension and "3" for any other failure.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DorraTia.Utils
{
	public static class CompareUtils
	{
		public static string Convert(string publishedfile, string currentfile, string tempfile)
		{
			Utils.SendProgressMessage(5, true, "Checking files");
			List<string> wordExtensions = new List<string>();
			wordExtensions.Add(".doc");
			wordExtensions.Add(".docx");
			wordExtensions.Add(".txt");
			List<string> excelExtensions = new List<string>();
			excelExtensions.Add(".xls");
			excelExtensions.Add(".xlsx");
			// Extensions are lowercased, so ".DOCX" matches ".docx". A path with no extension
			// gives "" and fails the extension check below.
			string publishedExtension = (System.IO.Path.GetExtension(publishedfile) ?? "").ToLower();
			string currentExtension = (System.IO.Path.GetExtension(currentfile) ?? "").ToLower();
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
					// A leftover output file is removed so that SaveAs writes a fresh file. If it
					// cannot be deleted, the method stops with "3".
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
					// GetFullPath resolves a relative output path against the current directory
					// before its parent folder is checked and created.
					flag = !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(tempfile)));
					if (flag)
					{
						try
						{
							System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(tempfile)));
						}
						catch (Exception ex)
						{
							Utils.SendCompletedMessage(false, ex.ToString());
							result = "3";
							return result;
						}
					}
					Microsoft.Office.Interop.Word.Application application = null;
					Microsoft.Office.Interop.Word.Document oldDocument = null;
					Microsoft.Office.Interop.Word.Document newDocument = null;
					Microsoft.Office.Interop.Word.Document comparisonDocument = null;
					object missing = System.Type.Missing;
					try
					{
						flag = (wordExtensions.Contains(publishedExtension) && wordExtensions.Contains(currentExtension));
						if (flag)
						{
							Utils.SendProgressMessage(5, true, "Starting Word Application");
							application = new Microsoft.Office.Interop.Word.Application();
							// Word runs hidden with alerts turned off, so no dialog appears during
							// the comparison.
							application.Visible = false;
							application.DisplayAlerts = WdAlertLevel.wdAlertsNone;
							object visible = true;
							object falseValue = false;
							Utils.SendProgressMessage(20, true, "Open old file");
							object fileName = publishedfile;
							// Both files open writable and are not added to the recent files list.
							oldDocument = application.Documents.Open(ref fileName, ref missing, ref falseValue, ref falseValue, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref visible, ref missing, ref missing, ref missing, ref missing);
							Utils.SendProgressMessage(35, true, "Open latest file");
							fileName = currentfile;
							newDocument = application.Documents.Open(ref fileName, ref missing, ref falseValue, ref falseValue, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
							Utils.SendProgressMessage(50, true, "Compare files");
							// Marks the word-level differences as revisions in the original
							// document. Formatting, case, whitespace, tables, headers, footnotes,
							// text boxes, fields, comments and moves are all compared, and the
							// returned document is the one that gets saved.
							comparisonDocument = application.CompareDocuments(oldDocument, newDocument, WdCompareDestination.wdCompareDestinationOriginal, WdGranularity.wdGranularityWordLevel, true, true, true, true, true, true, true, true, true, true, "", false);
							application.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;
							// Word's warning about saving a file with tracked changes is switched
							// off only for the SaveAs call, and switched back on only if it was on
							// before.
							bool warnBeforeSavingPrintingSendingMarkup = application.Options.WarnBeforeSavingPrintingSendingMarkup;
							flag = warnBeforeSavingPrintingSendingMarkup;
							if (flag)
							{
								application.Options.WarnBeforeSavingPrintingSendingMarkup = false;
							}
							fileName = tempfile;
							comparisonDocument.SaveAs(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
							flag = warnBeforeSavingPrintingSendingMarkup;
							if (flag)
							{
								application.Options.WarnBeforeSavingPrintingSendingMarkup = true;
							}
							Utils.SendProgressMessage(65, true, "Close Word Application");
							// Documents are closed without saving, because the output already
							// exists on disk from SaveAs.
							CompareUtils.CloseDocument(comparisonDocument);
							CompareUtils.CloseDocument(oldDocument);
							CompareUtils.CloseDocument(newDocument);
							CompareUtils.CloseApplication(application);
							// Opens the saved comparison with the program Windows associates with
							// its extension.
							Process.Start(tempfile);
							Utils.SendCompletedMessage(true, "");
							result = "1";
							return result;
						}
						else
						{
							Utils.SendCompletedMessage(false, "One of the files has not the correct extension");
							result = "2";
							return result;
						}
					}
					catch (Exception ex)
					{
						Utils.SendCompletedMessage(false, ex.ToString());
					}
					finally
					{
						// The finally block runs on every path out of the try, including after the
						// returns above, so it also closes Word objects left open by an exception.
						CompareUtils.CloseDocument(comparisonDocument);
						CompareUtils.CloseDocument(oldDocument);
						CompareUtils.CloseDocument(newDocument);
						CompareUtils.CloseApplication(application);
					}
					// Reached only after the catch block has reported the exception.
					result = "3";
				}
			}
			return result;
		}

		/// <summary>
		/// Closes the document without saving and swallows any error, so a null or failing document
		/// is ignored.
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
		/// Quits Word without saving; a null application or a failing Quit is ignored.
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
