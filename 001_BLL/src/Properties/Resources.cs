using System;
namespace BLL.Properties
{
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() { }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, default(global::System.Resources.ResourceManager)))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
						Singletons.StringTable.GetString(3341),
						Type.GetTypeFromHandle(typeof(BLL.Properties.Resources).TypeHandle).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static byte[] BaseHash
		{
			get
			{
				object obj = global::BLL.Properties.Resources.ResourceManager
					.GetObject(Singletons.StringTable.GetString(3390),
						resourceCulture);
				return (byte[])obj;
			}
		}
	}
}
