using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Loads assemblies shipped as embedded resources and caches them by full name for later lookup.
/// </summary>
public class EmbeddedAssembly
{
	private static Dictionary<string, Assembly> dic = null;

	public static void Load(string embeddedResource, string fileName)
	{
		bool flag = EmbeddedAssembly.dic == null;
		if (flag)
		{
			EmbeddedAssembly.dic = new Dictionary<string, Assembly>();
		}
		byte[] array = null;
		Assembly assembly = null;
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(embeddedResource);
		try
		{
			flag = (manifestResourceStream == null);
			if (flag)
			{
				throw new Exception(embeddedResource + " is not found in Embedded Resources.");
			}
			// Assumes a single Read fills the buffer and the resource fits in an int-sized array.
			array = new byte[(int)manifestResourceStream.Length];
			manifestResourceStream.Read(array, 0, (int)manifestResourceStream.Length);
			try
			{
				// Loading from bytes is tried first; on failure the assembly is written to disk
				// and loaded from that file.
				assembly = Assembly.Load(array);
				// Add throws on a duplicate full name, which also routes into the file fallback.
				EmbeddedAssembly.dic.Add(assembly.FullName, assembly);
				return;
			}
			catch
			{
			}
		}
		finally
		{
			flag = (manifestResourceStream != null);
			if (flag)
			{
				manifestResourceStream.Dispose();
			}
		}
		// The temp copy is reused only when its SHA1 hash matches the embedded bytes, so a stale
		// file is overwritten.
		bool flag2 = false;
		string text = "";
		SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new SHA1CryptoServiceProvider();
		try
		{
			string text2 = BitConverter.ToString(sHA1CryptoServiceProvider.ComputeHash(array)).Replace("-", string.Empty);
			text = Path.GetTempPath() + fileName;
			flag = File.Exists(text);
			if (flag)
			{
				byte[] array2 = File.ReadAllBytes(text);
				string text3 = BitConverter.ToString(sHA1CryptoServiceProvider.ComputeHash(array2)).Replace("-", string.Empty);
				flag = (text2 == text3);
				if (flag)
				{
					flag2 = true;
				}
				else
				{
					flag2 = false;
				}
			}
			else
			{
				flag2 = false;
			}
		}
		finally
		{
			flag = (sHA1CryptoServiceProvider != null);
			if (flag)
			{
				sHA1CryptoServiceProvider.Dispose();
			}
		}
		flag = !flag2;
		if (flag)
		{
			File.WriteAllBytes(text, array);
		}
		assembly = Assembly.LoadFile(text);
		EmbeddedAssembly.dic.Add(assembly.FullName, assembly);
	}

	/// <summary>
	/// Returns null when nothing is loaded or the name is unknown.
	/// </summary>
	public static Assembly Get(string assemblyFullName)
	{
		bool flag = EmbeddedAssembly.dic == null || EmbeddedAssembly.dic.Count == 0;
		Assembly result;
		if (flag)
		{
			result = null;
		}
		else
		{
			flag = EmbeddedAssembly.dic.ContainsKey(assemblyFullName);
			if (flag)
			{
				result = EmbeddedAssembly.dic[assemblyFullName];
			}
			else
			{
				result = null;
			}
		}
		return result;
	}
}
