/// <summary>
/// Holds assembly metadata as compile-time constants; the private constructor keeps the class from
/// being instantiated.
/// </summary>
internal sealed class ThisAssembly
{
	internal const string AssemblyCopyright = "Copyright © 2018 Example Vendor. All rights reserved.";
	internal const string AssemblyConfiguration = "Release";
	internal const string AssemblyVersion = "4.0.32.0";
	internal const string AssemblyFileVersion = "4.0.32.3";
	internal const string AssemblyInformationalVersion = "4.0.32.3";

	private ThisAssembly()
	{
	}
}
