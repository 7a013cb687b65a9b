/*
 * Loads assemblies stored as manifest resources of the executing assembly and keeps them in a
 * static dictionary keyed by full name, for Get to hand out. Load first tries to load the resource
 * bytes directly. If that throws, it writes the bytes to the temp folder, rewriting the file only
 * when its SHA-1 differs, and loads the assembly from that file. A missing resource throws out of
 * Load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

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
		byte[] assemblyBytes = null;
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
			assemblyBytes = new byte[(int)manifestResourceStream.Length];
			manifestResourceStream.Read(assemblyBytes, 0, (int)manifestResourceStream.Length);
			try
			{
				assembly = Assembly.Load(assemblyBytes);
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
		bool tempFileMatches = false;
		string tempFile = "";
		SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
		try
		{
			// Hashes are compared as hex strings with BitConverter's dashes removed, and a
			// matching temp file is reused instead of rewritten.
			string embeddedHash = BitConverter.ToString(sha1.ComputeHash(assemblyBytes)).Replace("-", string.Empty);
			// The temp file is named after the fileName argument, so the next run finds the same
			// file again.
			tempFile = Path.GetTempPath() + fileName;
			flag = File.Exists(tempFile);
			if (flag)
			{
				byte[] tempFileBytes = File.ReadAllBytes(tempFile);
				string tempFileHash = BitConverter.ToString(sha1.ComputeHash(tempFileBytes)).Replace("-", string.Empty);
				flag = (embeddedHash == tempFileHash);
				if (flag)
				{
					tempFileMatches = true;
				}
				else
				{
					tempFileMatches = false;
				}
			}
			else
			{
				tempFileMatches = false;
			}
		}
		finally
		{
			flag = (sha1 != null);
			if (flag)
			{
				sha1.Dispose();
			}
		}
		flag = !tempFileMatches;
		if (flag)
		{
			File.WriteAllBytes(tempFile, assemblyBytes);
		}
		assembly = Assembly.LoadFile(tempFile);
		EmbeddedAssembly.dic.Add(assembly.FullName, assembly);
	}

	/// <summary>
	/// Returns null when nothing is stored or the requested full name has no entry, so the caller's
	/// resolution fails as usual.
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
