/*
 * Loads the Word interop library from an embedded resource and expects EmbeddedAssembly to return
 * it by full name. It also expects null for a name that was never loaded and an exception for a
 * resource that doesn't exist.
 */
using System;
using System.Reflection;
using Xunit;

namespace DorraTia.Tests
{
	public class EmbeddedAssemblyTests
	{
		[Fact]
		public void LoadsWordInteropFromTheExeResources()
		{
			string fullName = typeof(Microsoft.Office.Interop.Word.Application).Assembly.FullName;
			EmbeddedAssembly.Load("DorraTia.Microsoft.Office.Interop.Word.dll", "Microsoft.Office.Interop.Word.dll");
			Assembly assembly = EmbeddedAssembly.Get(fullName);
			Assert.NotNull(assembly);
			Assert.Equal(fullName, assembly.FullName);
			Assert.Null(EmbeddedAssembly.Get("Unknown, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
			Assert.Throws<Exception>(() => EmbeddedAssembly.Load("DorraTia.Missing.dll", "Missing.dll"));
		}
	}
}
