using NuGet.Versioning;

namespace Microsoft.CodeAnalysis.Testing
{
    /// <summary>
    /// Represents a unique identifier for a NuGet package.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1036:Override methods on comparable types", Justification = "Only read-only members.")]
    public sealed class PackageIdentity
    {
        /// <summary>
        /// Constructs a new <see cref="PackageIdentity"/>.
        /// </summary>
        /// <param name="id">The id of the NuGet package.</param>
        /// <param name="version">The version of the NuGet package.</param>
        public PackageIdentity(string id, string version)
        {
            // Both arguments are required, so Id and Version are never null after construction.
            this.Id = id ?? throw new System.ArgumentNullException(nameof(id));
            this.Version = version ?? throw new System.ArgumentNullException(nameof(version));
        }

        /// <summary>
        /// Gets the ID of the NuGet package.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Gets the version of the NuGet package.
        /// </summary>
        public string Version { get; }

        /// <summary>
        /// The version string is parsed only here, so a malformed version passes the constructor
        /// and fails when converted with NuGetVersion.Parse.
        /// </summary>
        internal NuGet.Packaging.Core.PackageIdentity ToNuGetIdentity()
            => new NuGet.Packaging.Core.PackageIdentity(Id, NuGetVersion.Parse(Version));
    }
}
