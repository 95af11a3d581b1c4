namespace SelmeNex.Shared.Constants.Cache
{
    /// <summary>
    /// Centralized cache key constants to prevent hardcoding.
    /// Format: NS:SelmeNex:{Domain}:{Identifier}
    /// Shared between SelmeNex.Application (building keys) and SelmeNex.Infrastructure (clearing keys).
    /// </summary>
    public static class CacheKeys
    {
        // SharePoint
        public const string SharePointToken = "NS:SelmeNex:SharePoint:AccessToken";
        /// <summary>
        /// Stored apart from the token so callers can read the expiry without fetching the token
        /// value itself.
        /// </summary>
        public const string SharePointTokenExpiry = "NS:SelmeNex:SharePoint:TokenExpiry";
        /// <summary>
        /// A prefix rather than a full key, so per-folder keys are built by appending an identifier
        /// to it.
        /// </summary>
        public const string SharePointFolderCachePrefix = "NS:SelmeNex:SharePoint:FolderContents";

        // Dynamics CRM
        public const string DynamicsToken = "NS:SelmeNex:Dynamics:AccessToken";
        /// <summary>
        /// Paired with DynamicsToken the same way the SharePoint expiry pairs with its token.
        /// </summary>
        public const string DynamicsTokenExpiry = "NS:SelmeNex:Dynamics:TokenExpiry";
    }
}
