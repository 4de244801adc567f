/*
 * Checks the SQL that RSDProductSchema builds for covering, accessory and flashing products. It
 * parses the column list and the select list of the insert statement into a map from column to
 * value. Products are built from code and value pairs of technical properties, and each case
 * asserts which values are derived, defaulted, quoted or left null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using scmInvoker.SOLRELOR;
using Xunit;

namespace scmInvoker.Tests
{
    public class RSDProductSchemaTests
    {
        /// <summary>
        /// tech holds code, value pairs, and the value goes into Name; an odd last element is
        /// dropped by the integer division.
        /// </summary>
        static PropertyValueExp Produkt(string code, string name, params string[] tech)
        {
            PropertyValueExp value = new PropertyValueExp { Code = code, Name = name };
            value.TechPropertyValues = Enumerable.Range(0, tech.Length / 2)
                .Select(i => new TechPropertyValueExp { Code = tech[2 * i], Name = tech[2 * i + 1] }).ToArray();
            return value;
        }

        /// <summary>The insert's columns with their values.</summary>
        static Dictionary<string, string> Pola(RSDProductSchema schema)
        {
            // Expects the form insert into definicje(columns) select values from GRUPY where …, so
            // the select reads the group row.
            Match insert = Regex.Match(schema.SQLInsert, @"^insert into definicje\((.*)\) select (.*) from GRUPY where ");
            // Values are split on commas, so the map lines up only while no value, a quoted name
            // included, contains a comma.
            string[] values = insert.Groups[2].Value.Split(',');
            return insert.Groups[1].Value.Split(',').Select((field, i) => new { field, value = values[i] }).ToDictionary(f => f.field, f => f.value);
        }

        [Fact]
        public void CoveringDerivesItsLengthsFromModulesAndTakesDefaults()
        {
            RSDProductSchema schema = new RSDProductSchema("BLACHY'A");
            // Derived lengths are 350 × 10 + 150 = 3650 and 350 × 2 + 150 = 850, so the given
            // maxdlugosc of 1 is overridden. The overlap code is written in capitals, and the test
            // expects it to be matched as well.
            schema.PobierzTypPokrycie(Produkt("MOD'A", "Dachowka 'Modena'", "dlugoscmodulu", "350", "DLUGOSCZAKLADKI", "150",
                "maxiloscmodulow", "10", "miniloscmodulow", "2", "maxdlugosc", "1"));
            Dictionary<string, string> pola = Pola(schema);
            Assert.Equal("3650", pola["maxdlugosc"]);
            Assert.Equal("850", pola["mindlugosc"]);
            Assert.Equal("'T'", pola["cietenawymiar"]);
            Assert.Equal("'D'", pola["sposobliczenia"]);
            Assert.Equal("1", pola["iloscdef"]);
            Assert.Equal("null", pola["iloscwopak"]);
            Assert.Equal("null", pola["norma"]);
            // Single quotes are doubled in the name, the group symbol and the product code, as SQL
            // string literals require.
            Assert.Equal("'Dachowka ''Modena'''", pola["nazwa"]);
            Assert.EndsWith("from GRUPY where SYMBOLOBCY = 'BLACHY''A'", schema.SQLInsert);
            Assert.EndsWith("where DEFINICJE.SYMBOL = 'MOD''A'", schema.SQLUpdate);
            Assert.Contains("(select GRUPY.ID_GRUPY from GRUPY where GRUPY.SYMBOLOBCY = 'BLACHY''A')", schema.SQLUpdate);

            // Without module counts the lengths are read as they are; a missing module length is 1.
            schema.PobierzTypPokrycie(Produkt("T18", "Trapez", "maxdlugosc", "8000", "mindlugosc", "500", "cietenawymiar", "N"));
            pola = Pola(schema);
            Assert.Equal("8000", pola["maxdlugosc"]);
            Assert.Equal("500", pola["mindlugosc"]);
            Assert.Equal("1", pola["dlugoscmodulu"]);
            Assert.Equal("'N'", pola["cietenawymiar"]);
        }

        [Fact]
        public void AccessoryAndFlashingFillTheirOwnFields()
        {
            RSDProductSchema schema = new RSDProductSchema("AKCESORIA");
            // The given M replaces the 'D' that the covering and flashing cases show for
            // sposobliczenia.
            schema.PobierzTypAkcesorium(Produkt("WKRET", "Wkret", "iloscwopak", "250", "norma", "8", "sposobliczenia", "M"));
            Dictionary<string, string> pola = Pola(schema);
            Assert.Equal("'A'", pola["typdef"]);
            foreach (string pole in new[] { "typpokrycia", "maxdlugosc", "mindlugosc", "granicaprzed", "granicaza" })
            {
                Assert.Equal("null", pola[pole]);
            }
            Assert.Equal("250", pola["iloscwopak"]);
            Assert.Equal("8", pola["norma"]);
            Assert.Equal("'M'", pola["sposobliczenia"]);

            // The service writes norma with a dot, also on a machine set to Polish.
            CultureInfo kultura = CultureInfo.CurrentCulture;
            // pl-PL writes decimals with a comma, which would break the SQL value list and shift
            // the columns that Pola splits.
            CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                schema.PobierzTypAkcesorium(Produkt("WKRET", "Wkret", "norma", "0.5"));
            }
            finally
            {
                // Restored in finally, so the thread's culture is back to what it was even if the
                // call throws.
                CultureInfo.CurrentCulture = kultura;
            }
            Assert.Equal("0.5", Pola(schema)["norma"]);

            schema = new RSDProductSchema("OBROBKI");
            // Only jm is given. The remaining asserted values, typpokrycia 1, module length 1,
            // iloscdef 0 and method 'D', are what the flashing type fills in by itself.
            schema.PobierzTypObrobka(Produkt("GASIOR", "Gasior", "jm", "mb"));
            pola = Pola(schema);
            Assert.Equal("'O'", pola["typdef"]);
            Assert.Equal("1", pola["typpokrycia"]);
            Assert.Equal("1", pola["dlugoscmodulu"]);
            Assert.Equal("0", pola["iloscdef"]);
            Assert.Equal("'D'", pola["sposobliczenia"]);
            Assert.Equal("'mb'", pola["jm"]);
        }
    }
}
