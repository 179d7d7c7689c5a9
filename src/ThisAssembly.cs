using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

/// <summary>
    /// Provides source-accessible values from the project.
    /// </summary>
[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.4.194.9857")]
[ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// The currently checked out git commit hash.
    /// </summary>
    internal const string GitCommitId = "1a508157ca59267090bb9fdd6f6a9d58f5ff6223";

    /// <summary>
    /// The UTC date the currently checked out commit was authored.
    /// </summary>
    internal static readonly DateTime GitCommitDate = new DateTime(637542175780000000L, DateTimeKind.Utc);

    internal const string AssemblyInformationalVersion = "2.4.0+1a508157ca";
    internal const string AssemblyVersion = "2.4.0.0";
    internal const string AssemblyFileVersion = "2.4.0.20506";
    internal const string AssemblyName = "AlreLix.CGDLParser";
    internal const string AssemblyTitle = "AlreLix.CGDLParser";
    internal const string RootNamespace = "AlreLix.CGDLParser";
    internal const string AssemblyConfiguration = "Debug";
    internal const bool IsPublicRelease = true;
    internal const bool IsPrerelease = false;

    /// <summary>
    /// The public key of AssemblyName.
    /// </summary>
    internal const string PublicKey = "0024000004800000940000000602000000240000525341310004000001000100410d14f0632a3e18782c2d74c9e836c4b520d33ef5bacc8c61fdb7a703b68f6d1dab02c810042a3ff816af6b78acbf635a541923341db3bd783cdef8a1c61491bcfe2ab4d1c5ea50c3f647460c0282fd6d4bc4488e6d065ce4e66da38a3c6d1c58dbcedaed86df0fb1bef4e101174b6e99bd64d9dd0f04039b8cf625905ea8b9";

    /// <summary>
    /// The public key token of AssemblyName.
    /// </summary>
    internal const string PublicKeyToken = "e6f1335a4d67ba91";
}
