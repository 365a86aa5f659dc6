// Stand-in for UnityEngine.SystemLanguage: the device languages the scripts name.
namespace UnityEngine
{
    /// <summary>Device language.</summary>
    public enum SystemLanguage
    {
        /// <summary>English.</summary>
        English,
        /// <summary>Italian.</summary>
        Italian,
        /// <summary>Spanish.</summary>
        Spanish,
        /// <summary>Arabic.</summary>
        Arabic,
        /// <summary>Portuguese.</summary>
        Portuguese,
        /// <summary>Chinese, simplified.</summary>
        ChineseSimplified,
        /// <summary>Chinese.</summary>
        Chinese,
        /// <summary>German.</summary>
        German,
        /// <summary>Russian.</summary>
        Russian,
        /// <summary>Japanese.</summary>
        Japanese,
        /// <summary>Korean.</summary>
        Korean,
        /// <summary>French.</summary>
        French,
        /// <summary>Chinese, traditional.</summary>
        ChineseTraditional,
    }
}
