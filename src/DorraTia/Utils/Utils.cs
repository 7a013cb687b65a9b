/*
 * Parses the command-line arguments into a comparison request and relays status through the static
 * MessageSent event, which the Compare form handles. ValidateArguments hands valid Word requests
 * to CompareUtils.Convert. A null array is ignored, and every other rejection sends a failed
 * completion message.
 */
using System;
using DorraTia.Enums;

namespace DorraTia.Utils
{
	public delegate void SendMessage(bool completed, bool changecompletedpercentage, int completedpercentage, bool result, string resultmessage);

	public static class Utils
	{
		public static event SendMessage MessageSent;

		/// <summary>
		/// Expects {type, publishedfile, currentfile, tempfile}. For example,
		/// {"1","a.docx","b.docx","out.docx"} parses 1 to WordDocuments and has four items, so
		/// Convert runs. "0" or an undefined "7" maps to NotFound and gives "Invalid parameter
		/// 'Type'", while "x" fails parsing and gives "Invalid parameters".
		/// </summary>
		public static void ValidateArguments(string[] args)
		{
			bool flag = args != null;
			if (flag)
			{
				CompareType compareType = CompareType.NotFound;
				int type = 0;
				flag = (args.Length > 0 && int.TryParse(args[0] ?? "", out type));
				if (flag)
				{
					compareType = Utils.ToEnum<CompareType>(type, CompareType.NotFound);
					if (compareType != CompareType.NotFound)
					{
						if (compareType != CompareType.WordDocuments)
						{
							Utils.SendCompletedMessage(false, "Unknown parameter 'Type'");
						}
						else
						{
							flag = (args.Length == 4);
							if (flag)
							{
								string publishedfile = args[1] ?? "";
								string currentfile = args[2] ?? "";
								string tempfile = args[3] ?? "";
								CompareUtils.Convert(publishedfile, currentfile, tempfile);
							}
							else
							{
								Utils.SendCompletedMessage(false, "Invalid parameters for type 'Compare Word Documents'");
							}
						}
					}
					else
					{
						Utils.SendCompletedMessage(false, "Invalid parameter 'Type'");
					}
				}
				else
				{
					Utils.SendCompletedMessage(false, "Invalid parameters");
				}
			}
		}

		/// <summary>
		/// Any failure, including a null value or a value not defined in T, ends in the catch and
		/// returns defaultValue.
		/// </summary>
		public static T ToEnum<T>(object value, T defaultValue)
		{
			T result;
			try
			{
				bool flag = value == null;
				if (flag)
				{
					throw new Exception();
				}
				flag = !Enum.IsDefined(typeof(T), value);
				if (flag)
				{
					throw new Exception();
				}
				result = (T)value;
			}
			catch (Exception)
			{
				return defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Completion messages leave the progress bar unchanged and pass 0 as the percentage.
		/// </summary>
		public static void SendCompletedMessage(bool result, string resultmessage)
		{
			Utils.SendMessage(true, false, 0, result, resultmessage);
		}

		public static void SendProgressMessage(int completedpercentage, bool result, string resultmessage)
		{
			bool flag = Utils.MessageSent != null;
			if (flag)
			{
				Utils.MessageSent(false, true, completedpercentage, result, resultmessage);
			}
		}

		public static void SendMessage(bool completed, bool changecompletedpercentage, int completedpercentage, bool result, string resultmessage)
		{
			bool flag = Utils.MessageSent != null;
			if (flag)
			{
				Utils.MessageSent(completed, changecompletedpercentage, completedpercentage, result, resultmessage);
			}
		}
	}
}
