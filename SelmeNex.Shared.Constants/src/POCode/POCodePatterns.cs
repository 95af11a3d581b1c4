using System.Text.RegularExpressions;

namespace SelmeNex.Shared.Constants.POCode
{
    /// <summary>
    /// Source-generated regex patterns for PO code validation by country.
    /// Each pattern represents the valid format for a specific country's PO code.
    /// Patterns are generated at build time for performance and thread-safe reuse.
    /// </summary>
    public static partial class POCodePatterns
    {
        // ==================== EUROPE ====================

        [GeneratedRegex(@"^ATU\d{8}$")]
        public static partial Regex AT();

        [GeneratedRegex(@"^BE[01]\d{9}$")]
        public static partial Regex BE();

        /// <summary>
        /// The country letters appear twice, followed by nine or ten digits.
        /// </summary>
        [GeneratedRegex(@"^BGBG\d{9,10}$")]
        public static partial Regex BG();

        [GeneratedRegex(@"^CZ[0-9]{8,10}$")]
        public static partial Regex CZ();

        [GeneratedRegex(@"^DE[0-9]{9}$")]
        public static partial Regex DE();

        /// <summary>
        /// Each space between the four digit pairs is optional, so both spaced and unspaced forms
        /// match.
        /// </summary>
        [GeneratedRegex(@"^DK[0-9]{2} ?[0-9]{2} ?[0-9]{2} ?[0-9]{2}$")]
        public static partial Regex DK();

        [GeneratedRegex(@"^EE[0-9]{9}$")]
        public static partial Regex EE();

        [GeneratedRegex(@"^EL[0-9]{9}$")]
        public static partial Regex EL();

        /// <summary>
        /// Spanish codes allow a letter or digit at both ends, with exactly seven digits between.
        /// </summary>
        [GeneratedRegex(@"^ES[A-Z0-9][0-9]{7}[A-Z0-9]$")]
        public static partial Regex ES();

        [GeneratedRegex(@"^FI[0-9]{8}$")]
        public static partial Regex FI();

        [GeneratedRegex(@"^FR[A-Z0-9]{2} ?[0-9]{9}$")]
        public static partial Regex FR();

        /// <summary>
        /// GB3 and GB6 differ only by the trailing three-digit group, so a twelve-digit value fails
        /// GB3 and passes GB6.
        /// </summary>
        [GeneratedRegex(@"^GB[0-9]{3} ?[0-9]{4} ?[0-9]{2}$")]
        public static partial Regex GB3();

        [GeneratedRegex(@"^GB[0-9]{3} ?[0-9]{4} ?[0-9]{2} ?[0-9]{3}$")]
        public static partial Regex GB6();

        [GeneratedRegex(@"^GBGD[0-9]{3}$")]
        public static partial Regex GBGD();

        [GeneratedRegex(@"^GBHA[0-9]{3}$")]
        public static partial Regex GBHA();
    }
}
