using System;
using System.IO;
using System.Threading;
using scmInvoker.SOLRELOR;
using Xunit;

namespace scmInvoker.Tests
{
    public class RSDActionsTests
    {
        /// <summary>
        /// Baza.Argumenty always passes order Id 1, which points at this row.
        /// </summary>
        const string Zamowienie = "from ZAMOWIENIADACHY where ID_ZAMOWIENIADACHY = 1";

        [Fact]
        public void SendPurchaseOrderSendsTheOrderAndSavesTheAnswer()
        {
            using (Baza baza = new Baza())
            using (Zastepca zastepca = new Zastepca())
            {
                baza.Argumenty(90201);
                Assert.True(new RSDActions().InvokeSendPurchaseOrder());
                Assert.Equal("2|1|1|test", baza.Wartosc("select ID_STATUSYZAMOWIEN || '|' || PURCHASEORDERHEADERID || '|' || USERID || '|' || USERNAME " + Zamowienie));
                Assert.Equal(DateTime.Today, ((DateTime)baza.Wartosc("select DATAWYSYLKI " + Zamowienie)).Date);

                // The service got both lines with their offer properties, '~' turned into a space.
                string zamowienia = File.ReadAllText(zastepca.Zamowienia);
                Assert.Contains("<Symbol_def>GASIOR</Symbol_def>", zamowienia);
                Assert.Contains("<Kodcechy>POWLOKA</Kodcechy>", zamowienia);
                Assert.Contains("<Symbolobcy>RAL 8017</Symbolobcy>", zamowienia);
            }
        }

        [Fact]
        public void SendPurchaseOrderKeepsTheStatusOfARefusedOrMissingOrder()
        {
            using (Baza baza = new Baza())
            using (new Zastepca())
            {
                baza.Wykonaj("delete from POZZAMOWIENIADACHY");
                baza.Argumenty(90201);
                Assert.False(new RSDActions().InvokeSendPurchaseOrder());
                Assert.Equal("1|The order has no lines", baza.Wartosc("select ID_STATUSYZAMOWIEN || '|' || ERRORMESSAGE " + Zamowienie));

                // No order row has Id 99, so the call has to fail for an order that isn't in the
                // database.
                ProgramSettings.Id = 99;
                Assert.False(new RSDActions().InvokeSendPurchaseOrder());
            }
        }

        [Fact]
        public void GetPurchaseOrderStatusSavesTheServicesStatusOrKeepsItOnError()
        {
            using (Baza baza = new Baza())
            {
                using (Zastepca zastepca = new Zastepca())
                {
                    baza.Argumenty(90202);
                    Assert.False(new RSDActions().InvokeGetPurchaseOrderStatus());
                    Assert.StartsWith("1|Unknown order", (string)baza.Wartosc("select ID_STATUSYZAMOWIEN || '|' || ERRORMESSAGE " + Zamowienie));

                    baza.Argumenty(90201);
                    Assert.True(new RSDActions().InvokeSendPurchaseOrder());
                    // A person moves the order on in the service's file.
                    File.WriteAllText(zastepca.Zamowienia, File.ReadAllText(zastepca.Zamowienia)
                        .Replace("<Status>2</Status>", "<Status>3</Status>")
                        .Replace("<ShipmentDate>0001-01-01T00:00:00</ShipmentDate>", "<ShipmentDate>2026-12-20T00:00:00</ShipmentDate><ShipmentDescription>Kurier 123</ShipmentDescription>"));

                    baza.Argumenty(90202);
                    Assert.True(new RSDActions().InvokeGetPurchaseOrderStatus());
                    Assert.Equal("3|2026-12-20|Kurier 123|PO/1/" + DateTime.Now.Year,
                        baza.Wartosc("select ID_STATUSYZAMOWIEN || '|' || cast(DATADOSTAWY as date) || '|' || OPISDOSTAWY || '|' || NRZAMOWIENIAREF " + Zamowienie));
                }

                // The service can't be reached: the status stays and the error is saved.
                Assert.False(new RSDActions().InvokeGetPurchaseOrderStatus());
                Assert.Equal(3, baza.Wartosc("select ID_STATUSYZAMOWIEN " + Zamowienie));
                Assert.NotNull(baza.Wartosc("select ERRORMESSAGE " + Zamowienie) as string);
            }
        }

        [Fact]
        public void GetProductDatabaseReplacesTheKnownGroups()
        {
            using (Baza baza = new Baza())
            using (new Zastepca())
            {
                baza.Argumenty(90203, login: "obcy");
                Assert.False(new RSDActions().InvokeGetProductDatabase());
                Assert.Equal(0L, baza.Wartosc("select count(*) from CECHYGRUP"));

                baza.Argumenty(90203);
                // A second download updates what the first wrote.
                for (int i = 0; i < 2; i++)
                {
                    Assert.True(new RSDActions().InvokeGetProductDatabase());
                    Assert.Equal("B|3650|850|T", baza.Wartosc("select TYPDEF || '|' || MAXDLUGOSC || '|' || MINDLUGOSC || '|' || AKTYWNY from DEFINICJE where SYMBOL = 'MODENA'"));
                    Assert.Equal("A|250|8", baza.Wartosc("select TYPDEF || '|' || ILOSCWOPAK || '|' || cast(NORMA as integer) from DEFINICJE where SYMBOL = 'WKRET'"));
                    Assert.Equal("O|1", baza.Wartosc("select TYPDEF || '|' || TYPPOKRYCIA from DEFINICJE where SYMBOL = 'GASIOR'"));
                    // Four example rows and TRAPEZ; RYNNA125 of the group that GRUPY doesn't hold is skipped.
                    Assert.Equal(5L, baza.Wartosc("select count(*) from DEFINICJE"));
                    Assert.Equal(4L, baza.Wartosc("select count(*) from CECHYGRUP"));
                    Assert.Equal("1|2", baza.Wartosc("select ID_GRUPY || '|' || NUMERCECHY from CECHYGRUP where SYMBOLOBCY = 'POWLOKA'"));
                    Assert.Equal(8L, baza.Wartosc("select count(*) from DEFCECHY"));
                    Assert.Equal("RAL8017@MAT|2", baza.Wartosc("select KODCECHY || '|' || NUMERCECHY from DEFCECHY where SYMBOL_DEF = 'MODENA' and SYMBOLOBCY = 'MAT'"));
                }
            }
        }

        [Fact]
        public void ImportProductDatabaseReplacesTheValuesOfTheGroupsActiveDefinitions()
        {
            // Lists every DEFCECHY row as symbol, code and name, sorted and joined with ';', so a
            // single string comparison covers the whole table.
            const string Wiersze = "select list(W, ';') from (select SYMBOL_DEF || ' ' || KODCECHY || ' ' || NAZWACECHY W from DEFCECHY order by 1)";
            using (Baza baza = new Baza())
            {
                // The expected list shows MODENA's STARY row replaced by the two imported values,
                // while WKRET's INNY row is left as it was.
                baza.Wykonaj("insert into DEFCECHY (SYMBOL_DEF, KODCECHY, NUMERCECHY, NAZWACECHY) values ('MODENA', 'STARY', 1, 'Stary')");
                baza.Wykonaj("insert into DEFCECHY (SYMBOL_DEF, KODCECHY, NUMERCECHY, NAZWACECHY) values ('WKRET', 'INNY', 1, 'Inny')");
                baza.Argumenty(90204, xml: Path.Combine(Baza.Katalog, "db", "example.xml"));
                Assert.True(new RSDActions().InvokeImportProductDatabase());
                string wiersze = "MODENA RAL3011 Czerwony;MODENA RAL8017 Brąz czekoladowy;WKRET INNY Inny";
                Assert.Equal(wiersze, baza.Wartosc(Wiersze));

                // A file with no entries, and one that doesn't exist, change nothing.
                string pusty = Path.GetTempFileName();
                File.WriteAllText(pusty, "<import />");
                baza.Argumenty(90204, xml: pusty);
                // A file whose root holds no entries makes the import return false.
                Assert.False(new RSDActions().InvokeImportProductDatabase());
                File.Delete(pusty);
                // The settings still name the deleted file, so this call meets a missing file.
                Assert.False(new RSDActions().InvokeImportProductDatabase());
                Assert.Equal(wiersze, baza.Wartosc(Wiersze));
            }
        }

        [Fact]
        public void AsynchronousCallRaisesItsCompletedEvent()
        {
            using (new Zastepca())
            {
                // The generated proxy is used directly, with no database; its URL comes from the
                // settings that Zastepca's constructor read.
                rsd_ifc service = new rsd_ifc();
                service.Url = ProgramSettings.WebserviceURL;
                GetPacketDataCompletedEventArgs wynik = null;
                ManualResetEvent gotowe = new ManualResetEvent(false);
                // The handler runs on another thread. The event lets the test wait up to 30
                // seconds, and wynik is read only after the wait has succeeded.
                service.GetPacketDataCompleted += (sender, e) => { wynik = e; gotowe.Set(); };
                service.GetPacketDataAsync(1, "test", "test", 1);
                Assert.True(gotowe.WaitOne(30000));
                Assert.Equal(0, wynik.Result.ErrorCode);
                Assert.Equal("BLACHODACHOWKI", wynik.data.ProductGroup[0].Code);
            }
        }
    }
}
