using System;

namespace Sdkbox
{
    /// <summary>
    /// A Serializable struct to contain product information.
    /// </summary>
    [Serializable]
    public struct ProductDescription
    {
        /// <summary>
        /// Product name.
        /// </summary>
        public string name;

        /// <summary>
        /// Product id.
        /// </summary>
        public string id;

        /// <summary>
        /// True if product is consumable otherwise false.
        /// </summary>
        public bool consumable;
    }
}
