/*
 * Maps the unit table, one unit code with its text, display decimal count and ISO code, to
 * read-write properties. The constructor sets the sort order to the unit code.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using System.ComponentModel.DataAnnotations;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("ENHKOD")]
    public class Unit : AdkModel
    {
        public Unit() : base(AdkTables.Units)
        {
            AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_ENHKOD;
        }

        [AdminDBName("ENHKOD")]
        [Display(Name = "Enhet")]
        public string Code
        {
            get { return AsString((int)eEnhet.EnhKod); }
            set { SetAsString((int)eEnhet.EnhKod, value); }
        }

        [AdminDBName("TEXT")]
        [Display(Name = "Enhetsnamn")]
        public string Text
        {
            get { return AsString((int)eEnhet.Text); }
            set { SetAsString((int)eEnhet.Text, value); }
        }

        [AdminDBName("DISPDEC")]
        [Display(Name = "Antal decimaler")]
        public int Decimals
        {
            get { return AsInteger((int)eEnhet.DispDec); }
            // Written with SetAsDouble, the int widened to double, and read back with AsInteger.
            set { SetAsDouble((int)eEnhet.DispDec, value); }
        }

        [AdminDBName("ISO")]
        [Display(Name = "ISO")]
        public string ISO
        {
            get { return AsString((int)eEnhet.ISO); }
            set { SetAsString((int)eEnhet.ISO, value); }
        }
    }
}
