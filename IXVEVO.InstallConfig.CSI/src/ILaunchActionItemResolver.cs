using System;

using IXVEVO.XMLSchemaObjects.CSI;

namespace IXVEVO.InstallConfig.CSI
{
    /// <summary>
    /// Interface for Launch Action Item Resolver
    /// </summary>
    public interface ILaunchActionItemResolver
    {
        /// <summary>
        /// Resolves the URL for an embeded page
        /// </summary>
        /// <param name="cfgLaunchItem">The launch item</param>
        /// <returns>The URL</returns>
        string ResolveUrl(cfgLaunchActionItem cfgLaunchItem);
    }
}
