/*
 * Builds the text of an insert and an update statement for one definicje row from a web service
 * property value. A caller creates it with a group code, then calls one of the three Pobierz
 * methods. That method fills the shared fields from the property's Code, Name and
 * TechPropertyValues list and then prepares the statement pieces, which SQLInsert and SQLUpdate
 * only join. Both statements leave @rodzaj as a parameter for the caller to bind. Numbers are
 * written with a dot decimal separator, and an int or decimal field holding -1 is written as null.
 */
using System;
using System.Linq;
using System.Text;

namespace scmInvoker
{
    public class RSDProductSchema
    {
        /// <summary>
        /// Only the decimal separator is set on a fresh NumberFormatInfo, which is
        /// culture-independent, so decimals parse and print with a dot whatever the current culture
        /// is.
        /// </summary>
        private System.Globalization.NumberFormatInfo numberFormat;
        private string insFieldsLine;
        private string insValuesLine;
        private string insFromLine;
        private string updFieldValues;
        private string updFromLine;
        /// <summary>
        /// Foreign symbol of the group: the insert takes id_grupy from the GRUPY row whose
        /// SYMBOLOBCY equals it, and the update looks it up with a subquery.
        /// </summary>
        private string groupCode;

        /// <summary>
        /// Column values for definicje. PobierzTypPokrycie sets every one of them, while the other
        /// two Pobierz methods set only some, so the rest keep what they held before: 0 or null on
        /// a new instance, or the previous call's values when one instance is reused.
        /// </summary>
        private string typdef;
        private string nazwa;
        private string symbol;          
        private int typpokrycia;
        private string aktywny;
        private string symbolobcy;
        private int szerokoscefektywna; // GetIntPropertyValue("szerokoscefektywna",PropertyValue1)
        private int dlugoscmodulu;      // GetIntPropertyValue("dlugoscmodulu",PropertyValue1); default 1
        private int dlugosczakladki;    // GetIntPropertyValue("dlugosczakladki",PropertyValue1)
        private int maxiloscmodulow;    // GetIntPropertyValue("maxiloscmodulow",PropertyValue1)
        private string jm;              // GetStringPropertyValue("jm",PropertyValue1)
        private decimal cena;           // default 0 
        private int maxdlugosc;         // maxiloscmodulow * dlugoscmodulu + dlugosczakladki
        private string cietenawymiar;   // GetStringPropertyValue("cietenawymiar",PropertyValue1); default T
        private int iloscdef;
        private string sposobliczenia;  // GetStringPropertyValue("sposobliczenia",PropertyValue1); default D
        private int szerokosccalkowita; // GetIntPropertyValue("szerokosccalkowita",PropertyValue1)
        private string szerokoscdefault;// GetStringPropertyValue("szerokoscdefault",PropertyValue1)
        private int miniloscmodulow;    // GetIntPropertyValue("miniloscmodulow",PropertyValue1)
        private int mindlugosc;          // miniloscmodulow * dlugoscmodulu + dlugosczakladki
        private int iloscwopak;
        private decimal norma;
        private int sposobwyceny;         // GetIntPropertyValue("sposobwyceny",PropertyValue1)
        private int granicaprzed;         // GetIntPropertyValue("granicaprzed",PropertyValue1)
        private int granicaza;            // GetIntPropertyValue("granicaza",PropertyValue1)
        private string waluta;

        /// <summary>
        /// Only stores the group code; the column fields stay at 0 or null until a Pobierz method
        /// runs.
        /// </summary>
        public RSDProductSchema(string GroupCode)
        {
            insFieldsLine = string.Empty;
            insValuesLine = string.Empty;
            insFromLine = string.Empty;
            updFieldValues = string.Empty;
            updFromLine = string.Empty;
            groupCode = GroupCode;
            // number format
            numberFormat = new System.Globalization.NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Searches TechPropertyValues in order for a Code equal to the constant, ignoring case,
        /// and converts the first match's Name to int. With no match the result is 0, which the
        /// callers read as "not given" for dlugoscmodulu, maxiloscmodulow and miniloscmodulow.
        /// </summary>
        private int GetIntPropertyValue(string Constant, scmInvoker.SOLRELOR.PropertyValueExp PropertyValue)
        {
            for (int i = 0; i < PropertyValue.TechPropertyValues.Length; i++)
            {
                if (PropertyValue.TechPropertyValues[i].Code.ToUpper() == Constant.ToUpper())
                    return (Convert.ToInt32(PropertyValue.TechPropertyValues[i].Name));
            }
            
            return (0);
        }

        /// <summary>
        /// Same search as GetIntPropertyValue, but the Name is returned as text. It is empty when
        /// no code matches, and string.Format also turns a null Name into an empty string, so
        /// callers can test for string.Empty to apply defaults.
        /// </summary>
        private string GetStringPropertyValue(string Constant, scmInvoker.SOLRELOR.PropertyValueExp PropertyValue)
        {
            for (int i = 0; i < PropertyValue.TechPropertyValues.Length; i++)
            {
                if (PropertyValue.TechPropertyValues[i].Code.ToUpper() == Constant.ToUpper())
                    return (string.Format("{0}", PropertyValue.TechPropertyValues[i].Name));
            }
            
            return (string.Empty);
        }

        /// <summary>
        /// Same lookup as GetIntPropertyValue, but the Name is read with Convert.ToDecimal, with
        /// the dot as its decimal separator.
        /// </summary>
        private decimal GetDecimalPropertyValue(string Constant, scmInvoker.SOLRELOR.PropertyValueExp PropertyValue)
        {
            for (int i = 0; i < PropertyValue.TechPropertyValues.Length; i++)
            {
                if (PropertyValue.TechPropertyValues[i].Code.ToUpper() == Constant.ToUpper())
                    return (Convert.ToDecimal(PropertyValue.TechPropertyValues[i].Name, numberFormat));
            }

            return (0);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in the statement text,
        /// e.g. a'b becomes a''b; null is passed through.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (value == null)
                return (value);

            return (value.Replace("'", "''"));
        }

        /// <summary>
        /// Turns a field value into statement text. Null gives null, strings are quoted after
        /// EscapeQuotes, and int and decimal are printed unless they equal -1, which gives null, as
        /// does any other type. Examples: 60 gives 60, 12.5m gives 12.5, -1 gives null, a'b gives
        /// 'a''b'.
        /// </summary>
        private string FormattedValue(object value)
        {
            if (value == null)
                return ("null");

            if (value.GetType() == typeof(System.Int32))
            {
                if ((int)value != (-1))
                    return (value.ToString());
            }
            else
                if (value.GetType() == typeof(System.Decimal))
                {
                    if ((decimal)value != (-1))
                        return (Convert.ToString(value, numberFormat));
                }
                else
                    if (value.GetType() == typeof(System.String))
                    {
                        return (string.Format("'{0}'", EscapeQuotes((string)value)));
                    }
                        
            return ("null");
        }

        /// <summary>
        /// The column list and the value list are paired by position, so each column must be
        /// appended at the same place in both builders. The leading id_grupy value is the GRUPY
        /// column, so one row is inserted for each GRUPY row whose SYMBOLOBCY matches the group
        /// code, and none if no group matches.
        /// </summary>
        private void PrepareSQLIns()
        {
            insFromLine = string.Format("GRUPY where SYMBOLOBCY = '{0}'", EscapeQuotes(groupCode));

            StringBuilder insFields = new StringBuilder();
            StringBuilder insValues = new StringBuilder();

            insFields.Append("id_grupy");
            insValues.Append("id_grupy");

            insFields.Append(",rodzaj");
            // @rodzaj stays a parameter name in the text; whoever runs SQLInsert has to supply its
            // value.
            insValues.Append(",@rodzaj");

            insFields.Append(",rodzaj_nadrzedny");
            insValues.Append(",null");

            insFields.Append(",typdef");
            insValues.Append(string.Format(",{0}", FormattedValue(typdef)));

            insFields.Append(",nazwa");
            insValues.Append(string.Format(",{0}", FormattedValue(nazwa)));

            insFields.Append(",symbol");
            insValues.Append(string.Format(",{0}", FormattedValue(symbol)));

            insFields.Append(",typpokrycia");
            insValues.Append(string.Format(",{0}", FormattedValue(typpokrycia)));

            insFields.Append(",aktywny");
            insValues.Append(string.Format(",{0}", FormattedValue(aktywny)));

            insFields.Append(",symbolobcy");
            insValues.Append(string.Format(",{0}", FormattedValue(symbolobcy)));

            insFields.Append(",szerokoscefektywna");
            insValues.Append(string.Format(",{0}", FormattedValue(szerokoscefektywna)));

            insFields.Append(",dlugoscmodulu");
            insValues.Append(string.Format(",{0}", FormattedValue(dlugoscmodulu)));

            insFields.Append(",dlugosczakladki");
            insValues.Append(string.Format(",{0}", FormattedValue(dlugosczakladki)));

            insFields.Append(",maxiloscmodulow");
            insValues.Append(string.Format(",{0}", FormattedValue(maxiloscmodulow)));

            insFields.Append(",jm");
            insValues.Append(string.Format(",{0}", FormattedValue(jm)));

            insFields.Append(",cena");
            insValues.Append(string.Format(",{0}", FormattedValue(cena)));

            insFields.Append(",maxdlugosc");
            insValues.Append(string.Format(",{0}", FormattedValue(maxdlugosc)));

            insFields.Append(",cietenawymiar");
            insValues.Append(string.Format(",{0}", FormattedValue(cietenawymiar)));

            insFields.Append(",iloscdef");
            insValues.Append(string.Format(",{0}", FormattedValue(iloscdef)));

            insFields.Append(",sposobliczenia");
            insValues.Append(string.Format(",{0}", FormattedValue(sposobliczenia)));

            insFields.Append(",szerokosccalkowita");
            insValues.Append(string.Format(",{0}", FormattedValue(szerokosccalkowita)));

            insFields.Append(",szerokoscdefault");
            insValues.Append(string.Format(",{0}", FormattedValue(szerokoscdefault)));

            insFields.Append(",miniloscmodulow");
            insValues.Append(string.Format(",{0}", FormattedValue(miniloscmodulow)));

            insFields.Append(",mindlugosc");
            insValues.Append(string.Format(",{0}", FormattedValue(mindlugosc)));

            insFields.Append(",iloscwopak");
            insValues.Append(string.Format(",{0}", FormattedValue(iloscwopak)));

            insFields.Append(",norma");
            insValues.Append(string.Format(",{0}", FormattedValue(norma)));

            insFields.Append(",sposobwyceny");
            insValues.Append(string.Format(",{0}", FormattedValue(sposobwyceny)));

            insFields.Append(",granicaprzed");
            insValues.Append(string.Format(",{0}", FormattedValue(granicaprzed)));

            insFields.Append(",granicaza");
            insValues.Append(string.Format(",{0}", FormattedValue(granicaza)));

            insFields.Append(",waluta");
            insValues.Append(string.Format(",{0}", FormattedValue(waluta)));

            insFieldsLine = insFields.ToString();
            insValuesLine = insValues.ToString();
        }

        /// <summary>
        /// The update is keyed on the current symbol, which the Pobierz methods set equal to the
        /// property's Code, so it changes the definicje rows already carrying that code. Writing
        /// symbol again leaves it unchanged.
        /// </summary>
        private void PrepareSQLUpd()
        {
            updFromLine = string.Format("where DEFINICJE.SYMBOL = '{0}'", EscapeQuotes(symbol));
            
            StringBuilder updValues = new StringBuilder();
            
            updValues.Append("id_grupy=");
            // The group id comes from a subquery on GRUPY by foreign symbol; a subquery with no
            // matching row yields null, so id_grupy becomes null.
            updValues.Append(string.Format("(select GRUPY.ID_GRUPY from GRUPY where GRUPY.SYMBOLOBCY = '{0}')", EscapeQuotes(groupCode)));

            updValues.Append(",rodzaj=");
            updValues.Append("@rodzaj");

            updValues.Append(",rodzaj_nadrzedny=");
            updValues.Append("null");

            updValues.Append(",typdef=");
            updValues.Append(string.Format("{0}", FormattedValue(typdef)));

            updValues.Append(",nazwa=");
            updValues.Append(string.Format("{0}", FormattedValue(nazwa)));

            updValues.Append(",symbol=");
            updValues.Append(string.Format("{0}", FormattedValue(symbol)));

            updValues.Append(",typpokrycia=");
            updValues.Append(string.Format("{0}", FormattedValue(typpokrycia)));

            updValues.Append(",aktywny=");
            updValues.Append(string.Format("{0}", FormattedValue(aktywny)));

            updValues.Append(",symbolobcy=");
            updValues.Append(string.Format("{0}", FormattedValue(symbolobcy)));

            updValues.Append(",szerokoscefektywna=");
            updValues.Append(string.Format("{0}", FormattedValue(szerokoscefektywna)));

            updValues.Append(",dlugoscmodulu=");
            updValues.Append(string.Format("{0}", FormattedValue(dlugoscmodulu)));

            updValues.Append(",dlugosczakladki=");
            updValues.Append(string.Format("{0}", FormattedValue(dlugosczakladki)));

            updValues.Append(",maxiloscmodulow=");
            updValues.Append(string.Format("{0}", FormattedValue(maxiloscmodulow)));

            updValues.Append(",jm=");
            updValues.Append(string.Format("{0}", FormattedValue(jm)));

            updValues.Append(",cena=");
            updValues.Append(string.Format("{0}", FormattedValue(cena)));

            updValues.Append(",maxdlugosc=");
            updValues.Append(string.Format("{0}", FormattedValue(maxdlugosc)));

            updValues.Append(",cietenawymiar=");
            updValues.Append(string.Format("{0}", FormattedValue(cietenawymiar)));

            updValues.Append(",iloscdef=");
            updValues.Append(string.Format("{0}", FormattedValue(iloscdef)));

            updValues.Append(",sposobliczenia=");
            updValues.Append(string.Format("{0}", FormattedValue(sposobliczenia)));

            updValues.Append(",szerokosccalkowita=");
            updValues.Append(string.Format("{0}", FormattedValue(szerokosccalkowita)));

            updValues.Append(",szerokoscdefault=");
            updValues.Append(string.Format("{0}", FormattedValue(szerokoscdefault)));

            updValues.Append(",miniloscmodulow=");
            updValues.Append(string.Format("{0}", FormattedValue(miniloscmodulow)));

            updValues.Append(",mindlugosc=");
            updValues.Append(string.Format("{0}", FormattedValue(mindlugosc)));

            updValues.Append(",iloscwopak=");
            updValues.Append(string.Format("{0}", FormattedValue(iloscwopak)));

            updValues.Append(",norma=");
            updValues.Append(string.Format("{0}", FormattedValue(norma)));

            updValues.Append(",sposobwyceny=");
            updValues.Append(string.Format("{0}", FormattedValue(sposobwyceny)));

            updValues.Append(",granicaprzed=");
            updValues.Append(string.Format("{0}", FormattedValue(granicaprzed)));

            updValues.Append(",granicaza=");
            updValues.Append(string.Format("{0}", FormattedValue(granicaza)));

            updValues.Append(",waluta=");
            updValues.Append(string.Format("{0}", FormattedValue(waluta)));

            updFieldValues = updValues.ToString();
        }
        
        /// <summary>
        /// Fills the fields for a type B definition. Name and code come straight from the property,
        /// most sizes come from its TechPropertyValues, and the rest are fixed. Both statements are
        /// built at the end, so this must run before SQLInsert or SQLUpdate are read.
        /// </summary>
        public void PobierzTypPokrycie(scmInvoker.SOLRELOR.PropertyValueExp PropertyValue1)
        {
            typdef = "B";

            nazwa = PropertyValue1.Name;

            typpokrycia = GetIntPropertyValue("typpokrycia",PropertyValue1);

            aktywny = "T";

            symbolobcy = PropertyValue1.Code;

            symbol = symbolobcy;

            szerokoscefektywna = GetIntPropertyValue("szerokoscefektywna", PropertyValue1);

            szerokosccalkowita = GetIntPropertyValue("szerokosccalkowita", PropertyValue1);

            szerokoscdefault = GetStringPropertyValue("szerokoscdefault", PropertyValue1);
            
            dlugosczakladki = GetIntPropertyValue("dlugosczakladki",PropertyValue1);

            // A missing or zero module length becomes 1, so the length formulas below never
            // multiply by 0.
            dlugoscmodulu = GetIntPropertyValue("dlugoscmodulu", PropertyValue1);
            if (dlugoscmodulu == 0)
                dlugoscmodulu = 1;

            maxiloscmodulow = GetIntPropertyValue("maxiloscmodulow", PropertyValue1);

            miniloscmodulow = GetIntPropertyValue("miniloscmodulow", PropertyValue1);

            // With a module count the maximum length is derived; otherwise the explicit maxdlugosc
            // entry is used. Example: maxiloscmodulow 10, dlugoscmodulu 0 (so 1) and
            // dlugosczakladki 50 give 10 * 1 + 50 = 60. With maxiloscmodulow 0 the maxdlugosc
            // entry is read, or 0 if it is absent.
            if (maxiloscmodulow > 0)
                maxdlugosc = (maxiloscmodulow * dlugoscmodulu + dlugosczakladki);
            else
                maxdlugosc = GetIntPropertyValue("maxdlugosc", PropertyValue1);

            // Same rule for the minimum: miniloscmodulow 2, dlugoscmodulu 300 and dlugosczakladki
            // 20 give 620.
            if (miniloscmodulow > 0)
                mindlugosc = (miniloscmodulow * dlugoscmodulu + dlugosczakladki);
            else
                mindlugosc = GetIntPropertyValue("mindlugosc", PropertyValue1);

            jm = GetStringPropertyValue("jm",PropertyValue1);

            cena = 0;

            cietenawymiar = GetStringPropertyValue("cietenawymiar",PropertyValue1);
                if (cietenawymiar == string.Empty)
                    cietenawymiar = "T";

            iloscdef = 1;

            sposobliczenia = GetStringPropertyValue("sposobliczenia", PropertyValue1);
                if (sposobliczenia == string.Empty)
                    sposobliczenia = "D";

            // -1 marks these two as not applicable; FormattedValue writes them as null in both
            // statements.
            iloscwopak = -1;

            norma = -1;

            sposobwyceny = GetIntPropertyValue("sposobwyceny",PropertyValue1);

            granicaprzed = GetIntPropertyValue("granicaprzed",PropertyValue1);

            granicaza = GetIntPropertyValue("granicaza",PropertyValue1);

            waluta = "PLN";

            PrepareSQLIns();

            PrepareSQLUpd();
        }

        /// <summary>
        /// Fills the fields for a type O definition. Unlike type B, typpokrycia is fixed at 1 and
        /// iloscdef is read from the property. The widths, module counts, dlugosczakladki,
        /// maxdlugosc, mindlugosc, cietenawymiar and both granica values are not set here and keep
        /// their earlier values.
        /// </summary>
        public void PobierzTypObrobka(scmInvoker.SOLRELOR.PropertyValueExp PropertyValue)
        {
            typdef = "O";

            nazwa = PropertyValue.Name;

            typpokrycia = 1;

            aktywny = "T";

            symbolobcy = PropertyValue.Code;

            symbol = symbolobcy;

            dlugoscmodulu = GetIntPropertyValue("dlugoscmodulu", PropertyValue);
            if (dlugoscmodulu == 0)
                dlugoscmodulu = 1;

            jm = GetStringPropertyValue("jm", PropertyValue);

            cena = 0;

            // iloscdef is taken as given, so a missing entry gives 0 here instead of the fixed 1
            // used by the other two types.
            iloscdef = GetIntPropertyValue("iloscdef", PropertyValue);

            sposobliczenia = GetStringPropertyValue("sposobliczenia", PropertyValue);
                if (sposobliczenia == string.Empty)
                    sposobliczenia = "D";

            iloscwopak = -1;

            norma = -1;

            sposobwyceny = GetIntPropertyValue("sposobwyceny", PropertyValue);

            waluta = "PLN";

            PrepareSQLIns();

            PrepareSQLUpd();
        }

        /// <summary>
        /// Fills the fields for a type A definition. typpokrycia, both length limits and both
        /// granica values are -1 and so are written as null. iloscwopak and norma, which the other
        /// types fix at -1, are read from the property instead. The widths, module counts,
        /// dlugosczakladki and cietenawymiar are not set here.
        /// </summary>
        public void PobierzTypAkcesorium(scmInvoker.SOLRELOR.PropertyValueExp PropertyValue)
        {
            typdef = "A";

            nazwa = PropertyValue.Name;

            typpokrycia = -1;

            maxdlugosc = -1;

            mindlugosc = -1;

            granicaprzed = -1;

            granicaza = -1;

            aktywny = "T";

            symbolobcy = PropertyValue.Code;

            symbol = symbolobcy;

            dlugoscmodulu = 1;

            jm = GetStringPropertyValue("jm", PropertyValue);

            cena = 0;

            iloscdef = 1;

            sposobliczenia = GetStringPropertyValue("sposobliczenia", PropertyValue);
                if (sposobliczenia == string.Empty)
                    sposobliczenia = "D";

            iloscwopak = GetIntPropertyValue("iloscwopak", PropertyValue);

            // A missing norma entry gives 0, which is written as 0; only an entry equal to -1 is
            // written as null.
            norma = GetDecimalPropertyValue("norma", PropertyValue);

            sposobwyceny = GetIntPropertyValue("sposobwyceny", PropertyValue);

            waluta = "PLN";

            PrepareSQLIns();

            PrepareSQLUpd();
        }

        public string SQLInsert
        {
            get { return (string.Format("insert into definicje({0}) select {1} from {2}", insFieldsLine,insValuesLine,insFromLine)); }
        }

        public string SQLUpdate
        {
            get { return (string.Format("update definicje set {0} {1}", updFieldValues, updFromLine)); }
        }

        /// <summary>
        /// These setters change the fields but don't rebuild the statement pieces, so SQLInsert and
        /// SQLUpdate keep the values from the last Pobierz call. A later Pobierz call overwrites
        /// whatever the setters stored.
        /// </summary>
        public string Typdef
        {
            get { return typdef; }
            set { typdef = value; }
        }

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public int Typpokrycia
        {
            get { return typpokrycia; }
            set { typpokrycia = value; }
        }

        public string Aktywny
        {
            get { return aktywny; }
            set { aktywny = value; }
        }

        public string Symbolobcy
        {
            get { return symbolobcy; }
            set { symbolobcy = value; }
        }
    }
}
