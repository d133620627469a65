/*
 * Maps three-letter currency codes to display symbols and to small integer indices, with no state
 * and no other dependencies. Codes come in as plain strings and are matched by two independent
 * switch statements. The methods can therefore be called in any order and on any instance. symbole
 * returns a symbol string for 113 recognised codes and hands any other input back unchanged. code
 * returns 1 to 113 for those same 113 codes and 0 for anything else. Two groups of public
 * constants feed both switches: long-named constants hold the codes, and short constants named
 * after a code hold that code's symbol.
 */
namespace NORRARIO
{
    /// <summary>
    /// Neither method reads or writes instance fields, so every instance gives the same answers.
    /// Both methods are instance members, not static, so callers still need an object to call them
    /// on.
    /// </summary>
    public class CURRENCY
    {
        /// <summary>
        /// Each code constant holds a three-letter code, and its name adds a label after the code.
        /// A string switch compares ordinally, so "EUR" matches EUR_Euro but "eur" does not. Many
        /// of these codes, such as BDT_Bangladesh_Taka, appear in neither switch. symbole hands
        /// them back unchanged and code returns 0 for them.
        /// </summary>
        public const string AFA_Afghanistan_Afghani = "AFA";
        public const string ALL_Albanian_Lek = "ALL";
        public const string ANG_Neth_Antilles_Guilder = "ANG";
        public const string AUD_Australian_Dollar = "AUD";
        public const string AWG_Aruba_Florin = "AWG";
        public const string BBD_Barbados_Dollar = "BBD";
        public const string BDT_Bangladesh_Taka = "BDT";
        public const string BHD_Bahraini_Dinar = "BHD";
        public const string BIF_Burundi_Franc = "BIF";
        public const string BMD_Bermuda_Dollar = "BMD";
        public const string BND_Brunei_Dollar = "BND";
        public const string BOB_Bolivian_Boliviano = "BOB";
        public const string BRL_Brazilian_Real = "BRL";
        public const string BSD_Bahamian_Dollar = "BSD";
        public const string BTN_Bhutan_Ngultrum = "BTN";
        public const string BWP_Botswana_Pula = "BWP";
        public const string BZD_Belize_Dollar = "BZD";
        public const string CAD_Canadian_Dollar = "CAD";
        public const string CHF_Swiss_Franc = "CHF";
        public const string CLP_Chilean_Peso = "CLP";
        public const string CNY_Chinese_Yuan = "CNY";
        public const string COP_Colombian_Peso = "COP";
        public const string CRC_Costa_Rica_Colon = "CRC";
        public const string CUP_Cuban_Peso = "CUP";
        public const string CVE_Cape_Verde_Escudo = "CVE";
        public const string CYP_Cyprus_Pound = "CYP";
        public const string CZK_Czech_Koruna = "CZK";
        public const string DJF_Dijibouti_Franc = "DJF";
        public const string DKK_Danish_Krone = "DKK";
        public const string DOP_Dominican_Peso = "DOP";
        public const string DZD_Algerian_Dinar = "DZD";
        public const string EEK_Estonian_Kroon = "EEK";
        public const string EGP_Egyptian_Pound = "EGP";
        public const string ETB_Ethiopian_Birr = "ETB";
        public const string EUR_Euro = "EUR";
        public const string FKP_Falkland_Islands_Pound = "FKP";
        public const string GBP_British_Pound = "GBP";
        /// <summary>
        /// GHC is one of the codes that both switches recognise: symbole gives the GHC symbol
        /// constant and code gives 36.
        /// </summary>
        public const string GHC_Ghanian_Cedi = "GHC";
        public const string GIP_Gibraltar_Pound = "GIP";
        public const string GMD_Gambian_Dalasi = "GMD";
        public const string GNF_Guinea_Franc = "GNF";
        public const string GTQ_Guatemala_Quetzal = "GTQ";
        public const string GYD_Guyana_Dollar = "GYD";
        public const string HKD_Hong_Kong_Dollar = "HKD";
        public const string HNL_Honduras_Lempira = "HNL";
        public const string HRK_Croatian_Kuna = "HRK";
        public const string HTG_Haiti_Gourde = "HTG";
        public const string HUF_Hungarian_Forint = "HUF";
        public const string IDR_Indonesian_Rupiah = "IDR";
        public const string ILS_Israeli_Shekel = "ILS";
        public const string INR_Indian_Rupee = "INR";
        public const string IQD_Iraqi_Dinar = "IQD";
        public const string ISK_Iceland_Krona = "ISK";
        public const string JMD_Jamaican_Dollar = "JMD";
        public const string JOD_Jordanian_Dinar = "JOD";
        public const string JPY_Japanese_Yen = "JPY";
        public const string KES_Kenyan_Shilling = "KES";
        public const string KHR_Cambodia_Riel = "KHR";
        public const string KMF_Comoros_Franc = "KMF";
        public const string KPW_North_Korean_Won = "KPW";
        public const string KRW_Korean_Won = "KRW";
        public const string KWD_Kuwaiti_Dinar = "KWD";
        public const string KYD_Cayman_Islands_Dollar = "KYD";
        public const string KZT_Kazakhstan_Tenge = "KZT";
        public const string LAK_Lao_Kip = "LAK";
        public const string LBP_Lebanese_Pound = "LBP";
        public const string LKR_Sri_Lanka_Rupee = "LKR";
        public const string LRD_Liberian_Dollar = "LRD";
        public const string LSL_Lesotho_Loti = "LSL";
        public const string LTL_Lithuanian_Lita = "LTL";
        public const string LVL_Latvian_Lat = "LVL";
        public const string LYD_Libyan_Dinar = "LYD";
        public const string MAD_Moroccan_Dirham = "MAD";
        public const string MDL_Moldovan_Leu = "MDL";
        public const string MGF_Malagasy_Franc = "MGF";
        public const string MKD_Macedonian_Denar = "MKD";
        public const string MMK_Myanmar_Kyat = "MMK";
        public const string MNT_Mongolian_Tugrik = "MNT";
        public const string MOP_Macau_Pataca = "MOP";
        public const string MRO_Mauritania_Ougulya = "MRO";
        public const string MTL_Maltese_Lira = "MTL";
        public const string MUR_Mauritius_Rupee = "MUR";
        public const string MVR_Maldives_Rufiyaa = "MVR";
        public const string MWK_Malawi_Kwacha = "MWK";
        public const string MXN_Mexican_Peso = "MXN";
        public const string MYR_Malaysian_Ringgit = "MYR";
        /// <summary>
        /// The switches recognise "MZN" through a literal, not "MZM". Passing
        /// MZM_Mozambique_Metical to symbole returns "MZM", and passing it to code returns 0.
        /// </summary>
        public const string MZM_Mozambique_Metical = "MZM";
        public const string NAD_Namibian_Dollar = "NAD";
        public const string NGN_Nigerian_Naira = "NGN";
        public const string NIO_Nicaragua_Cordoba = "NIO";
        public const string NOK_Norwegian_Krone = "NOK";
        public const string NPR_Nepalese_Rupee = "NPR";
        public const string NZD_New_Zealand_Dollar = "NZD";
        public const string OMR_Omani_Rial = "OMR";
        public const string PAB_Panama_Balboa = "PAB";
        public const string PEN_Peruvian_Nuevo_Sol = "PEN";
        public const string PGK_Papua_New_Guinea_Kina = "PGK";
        public const string PHP_Philippine_Peso = "PHP";
        public const string PKR_Pakistani_Rupee = "PKR";
        public const string PLN_Polish_Zloty = "PLN";
        public const string PYG_Paraguayan_Guarani = "PYG";
        public const string QAR_Qatar_Rial = "QAR";
        /// <summary>
        /// ROL has no case in either switch, while "RON" does. symbole("ROL") returns "ROL" and
        /// code("ROL") returns 0, whereas code("RON") returns 84.
        /// </summary>
        public const string ROL_Romanian_Leu = "ROL";
        public const string RUB_Russian_Rouble = "RUB";
        public const string SAR_Saudi_Arabian_Riyal = "SAR";
        public const string SBD_Solomon_Islands_Dollar = "SBD";
        public const string SCR_Seychelles_Rupee = "SCR";
        public const string SDD_Sudanese_Dinar = "SDD";
        public const string SEK_Swedish_Krona = "SEK";
        public const string SGD_Singapore_Dollar = "SGD";
        public const string SHP_St_Helena_Pound = "SHP";
        public const string SIT_Slovenian_Tolar = "SIT";
        public const string SKK_Slovak_Koruna = "SKK";
        public const string SLL_Sierra_Leone_Leone = "SLL";
        public const string SOS_Somali_Shilling = "SOS";
        public const string SRG_Surinam_Guilder = "SRG";
        public const string STD_Sao_Tome_Dobra = "STD";
        public const string SVC_El_Salvador_Colon = "SVC";
        public const string SYP_Syrian_Pound = "SYP";
        public const string SZL_Swaziland_Lilageni = "SZL";
        public const string THB_Thai_Baht = "THB";
        public const string TND_Tunisian_Dinar = "TND";
        public const string TOP_Tonga_Paanga = "TOP";
        /// <summary>
        /// TRL and TRY are separate strings with separate entries in both switches. symbole maps
        /// them to different symbol constants, and code gives them 98 and 99.
        /// </summary>
        public const string TRL_Turkish_Lira = "TRL";
        public const string TRY_Turkey_Lira = "TRY";
        public const string TTD_Trinidad_Dollar = "TTD";
        public const string TWD_Taiwan_Dollar = "TWD";
        public const string TZS_Tanzanian_Shilling = "TZS";
        public const string UAH_Ukraine_Hryvnia = "UAH";
        public const string UGX_Ugandan_Shilling = "UGX";
        /// <summary>
        /// USD_U holds "USD" and is the case label for that code in both switches. It yields the
        /// USD symbol constant in symbole and 104 in code.
        /// </summary>
        public const string USD_U = "USD";
        public const string UYU_Uruguayan_New_Peso = "UYU";
        /// <summary>
        /// VEB has no case in either switch, but the literal "VEF" does. symbole("VEB") returns
        /// "VEB", while code("VEF") returns 107.
        /// </summary>
        public const string VEB_Venezuelan_Bolivar = "VEB";
        public const string VND_Vietnam_Dong = "VND";
        public const string VUV_Vanuatu_Vatu = "VUV";
        public const string WST_Samoa_Tala = "WST";
        /// <summary>
        /// XAF_CFA_Franc and XOF_CFA_Franc share a name suffix but hold different strings. Neither
        /// has a case in either switch, so both come back unchanged from symbole and give 0 from
        /// code.
        /// </summary>
        public const string XAF_CFA_Franc = "XAF";
        /// <summary>
        /// XAG, XAU, XPD and XPT have no symbol constant and no case. symbole("XAU") therefore
        /// returns "XAU", and code("XAU") returns 0.
        /// </summary>
        public const string XAG_Silver_Ounces = "XAG";
        public const string XAU_Gold_Ounces = "XAU";
        public const string XCD_East_Caribbean_Dollar = "XCD";
        public const string XOF_CFA_Franc = "XOF";
        public const string XPD_Palladium_Ounces = "XPD";
        public const string XPF_Pacific_Franc = "XPF";
        public const string XPT_Platinum_Ounces = "XPT";
        public const string YER_Yemen_Riyal = "YER";
        public const string YUM_Yugoslav_Dinar = "YUM";
        public const string ZAR_South_African_Rand = "ZAR";
        public const string ZMK_Zambian_Kwacha = "ZMK";
        public const string ZWD_Zimbabwe_Dollar = "ZWD";

        /// <summary>
        /// Each symbol constant is named by the code it belongs to and holds the string symbole
        /// returns for that code. Symbols repeat: "$" alone serves more than twenty codes, so a
        /// symbol cannot be turned back into a single code. Because these are const, other
        /// assemblies copy the values in at compile time and see a change only after they are
        /// rebuilt.
        /// </summary>
        public const string ALL = "Lek";
        /// <summary>
        /// AFN has no long-named code constant, and neither do others such as ARS, AZN, BAM, BGN
        /// and RSD. Their cases in both switches therefore use string literals.
        /// </summary>
        public const string AFN = "؋";
        public const string ARS = "$";
        public const string AWG = "ƒ";
        public const string AUD = "$";
        public const string AZN = "ман";
        public const string BSD = "$";
        public const string BBD = "$";
        public const string BYR = "p.";
        public const string BZD = "BZ$";
        public const string BMD = "$";
        public const string BOB = "$b";
        public const string BAM = "KM";
        public const string BWP = "P";
        /// <summary>
        /// BGN shares this exact string with KZT, KGS and UZS. That is another case where one
        /// symbol stands for several codes.
        /// </summary>
        public const string BGN = "лв";
        public const string BRL = "R$";
        public const string BND = "$";
        public const string KHR = "៛";
        public const string CAD = "$";
        public const string KYD = "$";
        public const string CLP = "$";
        public const string CNY = "¥";
        public const string COP = "$";
        public const string CRC = "₡";
        public const string HRK = "kn";
        public const string CUP = "₱";
        public const string CZK = "Kč";
        public const string DKK = "kr";
        public const string DOP = "RD$";
        public const string XCD = "$";
        public const string EGP = "£";
        public const string SVC = "$";
        public const string EEK = "kr";
        public const string EUR = "€";
        public const string FKP = "£";
        public const string FJD = "$";
        public const string GHC = "¢";
        public const string GIP = "£";
        public const string GTQ = "Q";
        public const string GGP = "£";
        public const string GYD = "$";
        public const string HNL = "L";
        public const string HKD = "$";
        public const string HUF = "Ft";
        public const string ISK = "kr";
        /// <summary>
        /// This symbol is written as a four-digit \x escape, which C# reads as a single UTF-16
        /// character. TRY uses the same form.
        /// </summary>
        public const string INR = "\x20B9";
        public const string IDR = "Rp";
        public const string IRR = "﷼";
        public const string IMP = "£";
        public const string ILS = "₪";
        public const string JMD = "J$";
        public const string JPY = "¥";
        public const string JEP = "£";
        public const string KZT = "лв";
        public const string KPW = "₩";
        public const string KRW = "₩";
        public const string KGS = "лв";
        public const string LAK = "₭";
        public const string LVL = "Ls";
        public const string LBP = "£";
        public const string LRD = "$";
        public const string LTL = "Lt";
        public const string MKD = "ден";
        public const string MYR = "RM";
        public const string MUR = "₨";
        public const string MXN = "$";
        public const string MNT = "₮";
        public const string MZN = "MT";
        public const string NAD = "$";
        public const string NPR = "₨";
        public const string ANG = "ƒ";
        public const string NZD = "$";
        public const string NIO = "C$";
        public const string NGN = "₦";
        public const string NOK = "kr";
        public const string OMR = "﷼";
        public const string PKR = "₨";
        public const string PAB = "B/.";
        public const string PYG = "Gs";
        public const string PEN = "S/.";
        public const string PHP = "₱";
        public const string PLN = "zł";
        public const string QAR = "﷼";
        public const string RON = "lei";
        public const string RUB = "руб";
        public const string SHP = "£";
        public const string SAR = "﷼";
        public const string RSD = "Дин.";
        public const string SCR = "₨";
        public const string SGD = "$";
        public const string SBD = "$";
        public const string SOS = "S";
        public const string ZAR = "R";
        public const string LKR = "₨";
        public const string SEK = "kr";
        /// <summary>
        /// CHF's symbol equals its code, so symbole("CHF") returns "CHF", just as it would for an
        /// unknown code. Comparing the result with the input therefore cannot tell recognised codes
        /// from unrecognised ones. code("CHF") returning 20 can.
        /// </summary>
        public const string CHF = "CHF";
        public const string SRD = "$";
        public const string SYP = "£";
        public const string TWD = "NT$";
        public const string THB = "฿";
        public const string TTD = "TT$";
        public const string TRY = "\x20BA";
        public const string TRL = "₤";
        public const string TVD = "$";
        public const string UAH = "₴";
        public const string GBP = "£";
        public const string USD = "$";
        public const string UYU = "$U";
        public const string UZS = "лв";
        public const string VEF = "Bs";
        public const string VND = "₫";
        public const string YER = "﷼";
        public const string ZWD = "Z$";


        /// <summary>
        /// Turns a code into its symbol by an exact, case-sensitive match against 113 cases. For
        /// example, symbole("EUR") returns "€", symbole("JPY") and symbole("CNY") both return "¥",
        /// and symbole("eur") returns "eur". Null matches no case and reaches the default, so null
        /// comes back as null.
        /// </summary>
        public string symbole(string curstr)
        {
            // Every label here is a constant, and the compiler rejects two labels with the same
            // value. Each code therefore maps to exactly one symbol, although many codes share a
            // symbol.
            switch (curstr)
            {
                // These cases are not sorted by code (ALL comes before AFN), so their order does
                // not follow the numbering used in code. A new currency needs a case here for its
                // symbol and a separate case in code for a nonzero index.
                case ALL_Albanian_Lek: return ALL;
                case "AFN": return AFN;
                case "ARS": return ARS;
                case AWG_Aruba_Florin: return AWG;
                case AUD_Australian_Dollar: return AUD;
                case "AZN": return AZN;
                case BSD_Bahamian_Dollar: return BSD;
                case BBD_Barbados_Dollar: return BBD;
                case "BYR": return BYR;
                case BZD_Belize_Dollar: return BZD;
                case BMD_Bermuda_Dollar: return BMD;
                case BOB_Bolivian_Boliviano: return BOB;
                case "BAM": return BAM;
                case BWP_Botswana_Pula: return BWP;
                case "BGN": return BGN;
                case BRL_Brazilian_Real: return BRL;
                case BND_Brunei_Dollar: return BND;
                case KHR_Cambodia_Riel: return KHR;
                case CAD_Canadian_Dollar: return CAD;
                case KYD_Cayman_Islands_Dollar: return KYD;
                case CLP_Chilean_Peso: return CLP;
                case CNY_Chinese_Yuan: return CNY;
                case COP_Colombian_Peso: return COP;
                case CRC_Costa_Rica_Colon: return CRC;
                case HRK_Croatian_Kuna: return HRK;
                case CUP_Cuban_Peso: return CUP;
                case CZK_Czech_Koruna: return CZK;
                case DKK_Danish_Krone: return DKK;
                case DOP_Dominican_Peso: return DOP;
                case XCD_East_Caribbean_Dollar: return XCD;
                case EGP_Egyptian_Pound: return EGP;
                case SVC_El_Salvador_Colon: return SVC;
                case EEK_Estonian_Kroon: return EEK;
                case EUR_Euro: return EUR;
                case FKP_Falkland_Islands_Pound: return FKP;
                case "FJD": return FJD;
                case GHC_Ghanian_Cedi: return GHC;
                case GIP_Gibraltar_Pound: return GIP;
                case GTQ_Guatemala_Quetzal: return GTQ;
                case "GGP": return GGP;
                case GYD_Guyana_Dollar: return GYD;
                case HNL_Honduras_Lempira: return HNL;
                case HKD_Hong_Kong_Dollar: return HKD;
                case HUF_Hungarian_Forint: return HUF;
                case ISK_Iceland_Krona: return ISK;
                case INR_Indian_Rupee: return INR;
                case IDR_Indonesian_Rupiah: return IDR;
                case "IRR": return IRR;
                case "IMP": return IMP;
                case ILS_Israeli_Shekel: return ILS;
                case JMD_Jamaican_Dollar: return JMD;
                case JPY_Japanese_Yen: return JPY;
                case "JEP": return JEP;
                case KZT_Kazakhstan_Tenge: return KZT;
                case KPW_North_Korean_Won: return KPW;
                case KRW_Korean_Won: return KRW;
                case "KGS": return KGS;
                case LAK_Lao_Kip: return LAK;
                case LVL_Latvian_Lat: return LVL;
                case LBP_Lebanese_Pound: return LBP;
                case LRD_Liberian_Dollar: return LRD;
                case LTL_Lithuanian_Lita: return LTL;
                case MKD_Macedonian_Denar: return MKD;
                case MYR_Malaysian_Ringgit: return MYR;
                case MUR_Mauritius_Rupee: return MUR;
                case MXN_Mexican_Peso: return MXN;
                case MNT_Mongolian_Tugrik: return MNT;
                case "MZN": return MZN;
                case NAD_Namibian_Dollar: return NAD;
                case NPR_Nepalese_Rupee: return NPR;
                case ANG_Neth_Antilles_Guilder: return ANG;
                case NZD_New_Zealand_Dollar: return NZD;
                case NIO_Nicaragua_Cordoba: return NIO;
                case NGN_Nigerian_Naira: return NGN;
                case NOK_Norwegian_Krone: return NOK;
                case OMR_Omani_Rial: return OMR;
                case PKR_Pakistani_Rupee: return PKR;
                case PAB_Panama_Balboa: return PAB;
                case PYG_Paraguayan_Guarani: return PYG;
                case PEN_Peruvian_Nuevo_Sol: return PEN;
                case PHP_Philippine_Peso: return PHP;
                case PLN_Polish_Zloty: return PLN;
                case QAR_Qatar_Rial: return QAR;
                case "RON": return RON;
                case RUB_Russian_Rouble: return RUB;
                case SHP_St_Helena_Pound: return SHP;
                case SAR_Saudi_Arabian_Riyal: return SAR;
                case "RSD": return RSD;
                case SCR_Seychelles_Rupee: return SCR;
                case SGD_Singapore_Dollar: return SGD;
                case SBD_Solomon_Islands_Dollar: return SBD;
                case SOS_Somali_Shilling: return SOS;
                case ZAR_South_African_Rand: return ZAR;
                case LKR_Sri_Lanka_Rupee: return LKR;
                case SEK_Swedish_Krona: return SEK;
                // This case uses the literal "CHF" instead of CHF_Swiss_Franc, which holds the
                // same string. Having both as labels in this switch would not compile.
                case "CHF": return CHF;
                case "SRD": return SRD;
                case SYP_Syrian_Pound: return SYP;
                case TWD_Taiwan_Dollar: return TWD;
                case THB_Thai_Baht: return THB;
                case TTD_Trinidad_Dollar: return TTD;
                // TRY_Turkey_Lira and TRL_Turkish_Lira go to different symbol constants. Swapping
                // these two lines changes nothing, because each label matches only its own string.
                case TRY_Turkey_Lira: return TRY;
                case TRL_Turkish_Lira: return TRL;
                case "TVD": return TVD;
                case UAH_Ukraine_Hryvnia: return UAH;
                case GBP_British_Pound: return GBP;
                // USD_U holds "USD", so this case returns the USD symbol constant, which is "$".
                case USD_U: return USD;
                case UYU_Uruguayan_New_Peso: return UYU;
                case "UZS": return UZS;
                case "VEF": return VEF;
                case VND_Vietnam_Dong: return VND;
                case YER_Yemen_Riyal: return YER;
                case ZWD_Zimbabwe_Dollar: return ZWD;
                // Any code without a case here comes back as given. That includes "BDT", lowercase
                // input and null. An unrecognised code is therefore displayed as its own letters
                // rather than left blank.
                default: return curstr;
            }
        }
        /// <summary>
        /// Returns the fixed index for a code, from 1 for AFN up to 112 for ZWD, following the
        /// alphabetical order of the codes, then 113 for KPW. Unknown codes, lowercase codes and null all return 0,
        /// so callers can treat 0 as "not supported". The numbers are positional. Inserting a code
        /// in the middle of the run would shift every later value, so any new code should get 113
        /// or higher if indices already stored elsewhere must keep their meaning.
        /// </summary>
        public int code(string SCUR)
        {
            // Matching is exact and ordinal, as in symbole. The 113 labels here are the same codes
            // that symbole recognises, so code(x) is nonzero exactly when symbole maps x to a
            // symbol constant.
            switch (SCUR)
            {
                // The case order here follows the returned numbers, alphabetical up to ZWD.
                // Keeping it sorted makes gaps or duplicated numbers easy to spot. A duplicated
                // case label will not compile, but a duplicated return value will, and would make
                // two codes indistinguishable.
                case "AFN": return 1;
                case ALL_Albanian_Lek: return 2;
                case ANG_Neth_Antilles_Guilder: return 3;
                case "ARS": return 4;
                case AUD_Australian_Dollar: return 5;
                case AWG_Aruba_Florin: return 6;
                case "AZN": return 7;
                case "BAM": return 8;
                case BBD_Barbados_Dollar: return 9;
                case "BGN": return 10;
                case BMD_Bermuda_Dollar: return 11;
                case BND_Brunei_Dollar: return 12;
                case BOB_Bolivian_Boliviano: return 13;
                case BRL_Brazilian_Real: return 14;
                case BSD_Bahamian_Dollar: return 15;
                case BWP_Botswana_Pula: return 16;
                case "BYR": return 17;
                case BZD_Belize_Dollar: return 18;
                case CAD_Canadian_Dollar: return 19;
                // CHF sits at 20, between CAD and CLP. Its position follows the code letters, not
                // whether a named constant exists for it.
                case "CHF": return 20;
                case CLP_Chilean_Peso: return 21;
                case CNY_Chinese_Yuan: return 22;
                case COP_Colombian_Peso: return 23;
                case CRC_Costa_Rica_Colon: return 24;
                case CUP_Cuban_Peso: return 25;
                case CZK_Czech_Koruna: return 26;
                case DKK_Danish_Krone: return 27;
                case DOP_Dominican_Peso: return 28;
                case EEK_Estonian_Kroon: return 29;
                case EGP_Egyptian_Pound: return 30;
                // code("EUR") returns 31, while code("eur") falls through to the default and
                // returns 0.
                case EUR_Euro: return 31;
                case "FJD": return 32;
                case FKP_Falkland_Islands_Pound: return 33;
                case GBP_British_Pound: return 34;
                case "GGP": return 35;
                case GHC_Ghanian_Cedi: return 36;
                case GIP_Gibraltar_Pound: return 37;
                case GTQ_Guatemala_Quetzal: return 38;
                case GYD_Guyana_Dollar: return 39;
                case HKD_Hong_Kong_Dollar: return 40;
                case HNL_Honduras_Lempira: return 41;
                case HRK_Croatian_Kuna: return 42;
                case HUF_Hungarian_Forint: return 43;
                case IDR_Indonesian_Rupiah: return 44;
                case ILS_Israeli_Shekel: return 45;
                case "IMP": return 46;
                case INR_Indian_Rupee: return 47;
                case "IRR": return 48;
                case ISK_Iceland_Krona: return 49;
                case "JEP": return 50;
                case JMD_Jamaican_Dollar: return 51;
                case JPY_Japanese_Yen: return 52;
                case "KGS": return 53;
                case KHR_Cambodia_Riel: return 54;
                case KRW_Korean_Won: return 55;
                case KYD_Cayman_Islands_Dollar: return 56;
                case KZT_Kazakhstan_Tenge: return 57;
                case LAK_Lao_Kip: return 58;
                case LBP_Lebanese_Pound: return 59;
                case LKR_Sri_Lanka_Rupee: return 60;
                case LRD_Liberian_Dollar: return 61;
                case LTL_Lithuanian_Lita: return 62;
                case LVL_Latvian_Lat: return 63;
                // MKD is 64, MNT 65 and MUR 66. With the letters sorted, MYR and MZN follow at 68
                // and 69.
                case MKD_Macedonian_Denar: return 64;
                case MNT_Mongolian_Tugrik: return 65;
                case MUR_Mauritius_Rupee: return 66;
                case MXN_Mexican_Peso: return 67;
                case MYR_Malaysian_Ringgit: return 68;
                case "MZN": return 69;
                case NAD_Namibian_Dollar: return 70;
                case NGN_Nigerian_Naira: return 71;
                case NIO_Nicaragua_Cordoba: return 72;
                case NOK_Norwegian_Krone: return 73;
                case NPR_Nepalese_Rupee: return 74;
                case NZD_New_Zealand_Dollar: return 75;
                case OMR_Omani_Rial: return 76;
                case PAB_Panama_Balboa: return 77;
                case PEN_Peruvian_Nuevo_Sol: return 78;
                case PHP_Philippine_Peso: return 79;
                case PKR_Pakistani_Rupee: return 80;
                case PLN_Polish_Zloty: return 81;
                case PYG_Paraguayan_Guarani: return 82;
                case QAR_Qatar_Rial: return 83;
                case "RON": return 84;
                case "RSD": return 85;
                case RUB_Russian_Rouble: return 86;
                case SAR_Saudi_Arabian_Riyal: return 87;
                case SBD_Solomon_Islands_Dollar: return 88;
                case SCR_Seychelles_Rupee: return 89;
                case SEK_Swedish_Krona: return 90;
                case SGD_Singapore_Dollar: return 91;
                case SHP_St_Helena_Pound: return 92;
                case SOS_Somali_Shilling: return 93;
                case "SRD": return 94;
                case SVC_El_Salvador_Colon: return 95;
                case SYP_Syrian_Pound: return 96;
                case THB_Thai_Baht: return 97;
                // TRL and TRY are distinct codes, so they keep distinct indices, 98 and 99.
                case TRL_Turkish_Lira: return 98;
                case TRY_Turkey_Lira: return 99;
                case TTD_Trinidad_Dollar: return 100;
                case "TVD": return 101;
                case TWD_Taiwan_Dollar: return 102;
                case UAH_Ukraine_Hryvnia: return 103;
                // "USD" sorts between UAH and UYU, which gives it 104.
                case USD_U: return 104;
                case UYU_Uruguayan_New_Peso: return 105;
                case "UZS": return 106;
                case "VEF": return 107;
                case VND_Vietnam_Dong: return 108;
                case XCD_East_Caribbean_Dollar: return 109;
                case YER_Yemen_Riyal: return 110;
                case ZAR_South_African_Rand: return 111;
                // ZWD closes the alphabetical run, and 112 is the last number assigned in sorted
                // order.
                case ZWD_Zimbabwe_Dollar: return 112;
                // Sorted with the others, KPW would fall between KHR at 54 and KRW at 55. Placing
                // it there would push KRW and every later code up by one.
                case KPW_North_Korean_Won: return 113;
                // This default covers codes that have long-named constants but no case here, such
                // as XAU or MZM. For example, code("MZM") gives 0 even though code("MZN") gives
                // 69.
                default: return 0;
            }
        }
    }
}
