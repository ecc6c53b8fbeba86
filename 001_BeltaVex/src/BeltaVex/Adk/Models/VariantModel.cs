namespace BeltaVex.Adk.Models
{
    /// <summary>
    /// Information om kundvariant (version) för denna installation av ADK
    /// </summary>
    /// <remarks>Se egenskapen <see cref="VariantText"/> för textsträng som kan vara bra att visa</remarks>
    public class VariantModel
    {
        public VariantModel(string varianttext, bool integration, int variantint)
        {
            VariantText = varianttext;
            Integration = integration;
            VariantInt = variantint;
        }

        /// <summary>
        /// Sträng med namnet på kundvarianten
        /// </summary>
        public string VariantText { get; set; }

        /// <summary>
        /// Ange om varianten har stöd för Integration
        /// </summary>
        public bool Integration { get; set; }

        /// <summary>
        /// Indentifieringsnummer för den kundvariant (egentligen bara en siffra som svarar mot en kundvariant)
        /// </summary>
        public int VariantInt { get; set; }

        /// <summary>
        /// Kundvariant tolkad från <see cref="VariantInt"/>
        /// </summary>
        public Variants Variant
        {
            // Casting does not check the value; a number outside the listed variants gives an
            // unnamed enum value.
            get { return (Variants)VariantInt; }
        }

        /// <summary>
        /// The numbers are the identifiers VariantInt carries and do not follow the order of the
        /// names.
        /// </summary>
        public enum Variants
        {
            V_200 = 5,
            V_500 = 3,
            V_1000 = 2,
            V_2000 = 1,
            V_FORENING = 4
        }
    }
}
