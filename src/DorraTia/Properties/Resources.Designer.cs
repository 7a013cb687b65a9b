using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace DorraTia.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	[CompilerGenerated]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				bool flag = object.ReferenceEquals(DorraTia.Properties.Resources.resourceMan, null);
				if (flag)
				{
					ResourceManager resourceManager = new ResourceManager("DorraTia.Properties.Resources", typeof(Resources).Assembly);
					DorraTia.Properties.Resources.resourceMan = resourceManager;
				}
				return DorraTia.Properties.Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return DorraTia.Properties.Resources.resourceCulture;
			}
			set
			{
				DorraTia.Properties.Resources.resourceCulture = value;
			}
		}
	}
}
