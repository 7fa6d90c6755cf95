using System.Reflection;

[assembly: AssemblyVersion(ThisAssembly.AssemblyVersion)]
[assembly: AssemblyFileVersion(ThisAssembly.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(ThisAssembly.AssemblyInformationalVersion)]
[assembly: AssemblyCopyright(ThisAssembly.AssemblyCopyright)]
[assembly: AssemblyConfiguration(ThisAssembly.AssemblyConfiguration)]
