namespace scmInvoker
{
    using System;
    using System.Diagnostics;
    using System.Data;
    using System.Data.Common;
    using FirebirdSql.Data.FirebirdClient;
    using System.Runtime.Serialization.Formatters;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.Win32;
    using scmInvoker.SOLRELOR;

    public class RSDActions
    {
        /// <summary>
        /// Replaced with a new FbConnection by every public method, including both Save methods;
        /// since those run while an Invoke method is still active, the caller's finally block ends
        /// up closing the connection the Save method created.
        /// </summary>
        FbConnection connection;
        rsd_ifc scmService;
        /// <summary>
        /// Shared by the download and import helpers: every command they build is enlisted in it,
        /// so it must be begun on the current connection before those helpers run.
        /// </summary>
        FbTransaction transaction;

        /// <summary>
        /// Set per product group by InvokeGetProductDatabase before DownloadProductGroup runs;
        /// WstawDefinicjeProduktu reads both fields instead of taking them as parameters, and
        /// groupType picks which Pobierz method fills the schema.
        /// </summary>
        string groupCode;
        string groupType;

        public RSDActions()
        {
            
            
        }

        /// <summary>
        /// Builds the Firebird connection string from ProgramSettings with pooling on, the Win1250
        /// character set and SQL dialect 3; every public method calls this to make its own
        /// connection.
        /// </summary>
        private string ComposeConnectionString()
        {
            FbConnectionStringBuilder SB = new FbConnectionStringBuilder();
            SB.DataSource = ProgramSettings.DbDataSource;
            SB.Port = ProgramSettings.DbPort;
            SB.Pooling = true;
            SB.Database = ProgramSettings.DbName;
            SB.ClientLibrary = "fbClient.dll";
            SB.Password = ProgramSettings.DbPassword;
            SB.UserID = ProgramSettings.DbUser;
            SB.Charset = "Win1250";
            SB.Dialect = 3;
            return SB.ConnectionString;
        }
        
        /// <summary>
        /// Maps one row of the per-position property query to a properties object; CECHY is
        /// selected by that query but not copied. Tildes in KODCECHY and SYMBOLOBCY become spaces,
        /// so "A~B" turns into "A B".
        /// </summary>
        private
        RSDPurchaseOrderPropertiesClass 
        PropertiesFromReader(FbDataReader Reader)
        {
            RSDPurchaseOrderPropertiesClass PP = new RSDPurchaseOrderPropertiesClass();

            PP.Id_pozzamowieniadachy = Convert.ToInt32(Reader["ID_POZZAMOWIENIADACHY"]);
            PP.Id_zamowieniadachy = Convert.ToInt32(Reader["ID_ZAMOWIENIADACHY"]);
            PP.Kodcechy = Convert.ToString(Reader["KODCECHY"]);
            PP.Numercechy = Convert.ToInt32(Reader["NUMERCECHY"]);

            PP.SymbolDef = Convert.ToString(Reader["SYMBOL_DEF"]);
            PP.Symbolobcy = Convert.ToString(Reader["SYMBOLOBCY"]);

            PP.Kodcechy = PP.Kodcechy.Replace('~', ' ');
            PP.Symbolobcy = PP.Symbolobcy.Replace('~', ' ');

            return PP;
        }

        /// <summary>
        /// Maps one POZZAMOWIENIADACHY row, read with select *, to a details object; a NULL in a
        /// numeric column makes Convert throw, while Convert.ToString turns a NULL text column into
        /// an empty string.
        /// </summary>
        private
        RSDPurchaseOrderDetailsClass
        DetailsFromReader(FbDataReader Reader)
        {
            RSDPurchaseOrderDetailsClass DD = new RSDPurchaseOrderDetailsClass();

            DD.Id_zamowieniadachy = Convert.ToInt32(Reader["ID_ZAMOWIENIADACHY"]);
            DD.Id_pozzamowieniadachy = Convert.ToInt32(Reader["ID_POZZAMOWIENIADACHY"]);
            DD.Ilosc = Convert.ToDecimal(Reader["ILOSC"]);
            DD.Rozmiarx = Convert.ToInt32(Reader["ROZMIARX"]);
            DD.Rozmiary = Convert.ToInt32(Reader["ROZMIARY"]);
            DD.Rozmiarz = Convert.ToInt32(Reader["ROZMIARZ"]);
            DD.Symbol_def = Convert.ToString(Reader["SYMBOL_DEF"]);

            DD.Cechy = Convert.ToString(Reader["CECHY"]);
            DD.Nazwa = Convert.ToString(Reader["NAZWA"]);

            return DD;
        }

        /// <summary>
        /// Maps the header query row to a header object. ID_PROJEKTY and DATAODBIORU are the only
        /// columns checked for NULL: a NULL project id leaves Id_projekty as the object sets it,
        /// and a NULL DATAODBIORU becomes DateTime.MinValue. UNIQUE_ID is read as text and parsed
        /// into a Guid, so it must hold a Guid string or the constructor throws.
        /// </summary>
        private
        RSDPurchaseOrderHeaderClass
        HeaderFromReader(FbDataReader Reader)
        {
            RSDPurchaseOrderHeaderClass HH = new RSDPurchaseOrderHeaderClass();

            HH.Id_zamowieniadachy = Convert.ToInt32(Reader["ID_ZAMOWIENIADACHY"]);
            if (!Convert.IsDBNull(Reader["ID_PROJEKTY"]))
            {
                HH.Id_projekty = Convert.ToInt32(Reader["ID_PROJEKTY"]); 
            }

            HH.Datazamowienia = Convert.ToDateTime(Reader["DATAZAMOWIENIA"]);
            HH.Nazwaodbiorcy = Convert.ToString(Reader["NAZWAODBIORCY"]);
            HH.Adr_miasto = Convert.ToString(Reader["ADR_MIASTO"]);
            HH.Adr_kodpocztowy = Convert.ToString(Reader["ADR_KODPOCZTOWY"]);
            HH.Adr_ulica = Convert.ToString(Reader["ADR_ULICA"]);
            HH.Adr_kontakt = Convert.ToString(Reader["ADR_KONTAKT"]);
            HH.Adr_telefon = Convert.ToString(Reader["ADR_TELEFON"]);
            HH.Opis = Convert.ToString(Reader["OPIS"]);
            HH.Typadresu = Convert.ToInt32(Reader["TYPADRESU"]);

            HH.Unique_id = new Guid(Convert.ToString(Reader["UNIQUE_ID"]));
            HH.Id_statusyzamowien = Convert.ToInt32(Reader["ID_STATUSYZAMOWIEN"]);

            HH.Nrzamowienia = Convert.ToString(Reader["NRZAMOWIENIA"]);
            HH.Id_sposobywysylek = Convert.ToInt32(Reader["ID_SPOSOBYWYSYLEK"]);

            HH.Adr_poczta = Convert.ToString(Reader["ADR_POCZTA"]);
            HH.Nrzamowieniaref = Convert.ToString(Reader["NRZAMOWIENIAREF"]);

            HH.Kodsposobuplatnosci = Convert.ToString(Reader["KODSPOSOBYPLATNOSCI"]);
            HH.Kodsposobuwysylki = Convert.ToString(Reader["KODSPOSOBUWYSYLKI"]);
            HH.Kodsdokumentudostawy = Convert.ToString(Reader["KODDOKUMENTYDOSTAWY"]);

            if (!Convert.IsDBNull(Reader["DATAODBIORU"]))
            {
                HH.Dataodbioru = Convert.ToDateTime(Reader["DATAODBIORU"]);
            }
            else
            {
                HH.Dataodbioru = DateTime.MinValue;
            }

            return HH;
        }
        /// <summary>
        /// Reads the order with id ProgramSettings.Id into a header object holding an array of
        /// positions, each with its own array of properties, and returns null when no header row
        /// matches. The connection must already be open, and the finally block closes it on every
        /// path, so the caller cannot run further commands on it without opening it again.
        /// </summary>
        private RSDPurchaseOrderHeaderClass SerializePurchaseOrderData()
        {
            RSDPurchaseOrderHeaderClass P = null;

            try
            {
                // The inner joins to STATUSYZAMOWIEN, SPOSOBYWYSYLEK, SPOSOBYPLATNOSCI and
                // DOKUMENTYDOSTAWY mean an order missing any of those references yields no row and
                // therefore a null result.
                FbCommand Cmd = new FbCommand(@"
                         select 
                            zd.ID_ZAMOWIENIADACHY,
                            zd.ADR_KODPOCZTOWY,
                            zd.ADR_KONTAKT,
                            zd.ADR_MIASTO,
                            zd.ADR_POCZTA,
                            zd.ADR_TELEFON,
                            zd.ADR_ULICA,
                            zd.DATAZAMOWIENIA,
                            zd.ERRORMESSAGE,
                            zd.ID_PROJEKTY,
                            zd.ID_SPOSOBYWYSYLEK,
                            zd.ID_ZAMOWIENIADACHY,
                            zd.ID_STATUSYZAMOWIEN,
                            zd.NAZWAODBIORCY,
                            zd.NRZAMOWIENIA,
                            zd.NRZAMOWIENIAREF,
                            zd.OPIS,
                            zd.UNIQUE_ID,
                            zd.PURCHASEORDERHEADERID,
                            zd.SYS_CREATE_DATE,
                            zd.SYS_CREATE_USER,
                            zd.SYS_MODIFY_DATE,
                            zd.SYS_MODIFY_USER,
                            sz.KODSTATUSU,
                            sw.KODSPOSOBUWYSYLKI,
                            sw.NAZWASPOSOBUWYSYLKI,
                            sp.KODSPOSOBYPLATNOSCI,
                            sp.NAZWASPOSOBYPLATNOSCI,
                            zd.DATAWYSYLKI,
                            zd.DATAODBIORU,
                            zd.DATADOSTAWY,
                            zd.ID_DOKUMENTYDOSTAWY,
                            dd.KODDOKUMENTYDOSTAWY,
                            zd.TYPADRESU
                            from zamowieniadachy zd
                            inner join STATUSYZAMOWIEN sz on (zd.ID_STATUSYZAMOWIEN = sz.ID_STATUSYZAMOWIEN)
                            inner join SPOSOBYWYSYLEK sw on (zd.ID_SPOSOBYWYSYLEK = sw.ID_SPOSOBYWYSYLEK)
                            inner join SPOSOBYPLATNOSCI sp on (zd.ID_SPOSOBYPLATNOSCI = sp.ID_SPOSOBYPLATNOSCI)
                            inner join DOKUMENTYDOSTAWY dd on (zd.ID_DOKUMENTYDOSTAWY = dd.ID_DOKUMENTYDOSTAWY)
                        where zd.ID_ZAMOWIENIADACHY = @ID_ZAMOWIENIADACHY",connection);
                Cmd.Parameters.AddWithValue("@ID_ZAMOWIENIADACHY", ProgramSettings.Id);

                // DR stays open while the nested readers below run on the same connection, and is
                // closed only after them.
                FbDataReader DR = Cmd.ExecuteReader();
                if (DR.Read())
                {
                    P = HeaderFromReader(DR);

                    // The positions array is sized from a separate count taken before the rows are
                    // read, and each row is then stored at the next index I.
                    FbCommand CmdCount = new FbCommand("select count(*) from POZZAMOWIENIADACHY WHERE ID_ZAMOWIENIADACHY = @ID_ZAMOWIENIADACHY", connection);
                    CmdCount.Parameters.AddWithValue("@ID_ZAMOWIENIADACHY",ProgramSettings.Id);
                    int Count = Convert.ToInt32(CmdCount.ExecuteScalar());

                    FbCommand Cmd2 = new FbCommand("select * from POZZAMOWIENIADACHY WHERE ID_ZAMOWIENIADACHY = @ID_ZAMOWIENIADACHY",connection);
                    Cmd2.Parameters.AddWithValue("@ID_ZAMOWIENIADACHY", ProgramSettings.Id);
                    FbDataReader DR2 = Cmd2.ExecuteReader();                    

                    P.DetailsList = new RSDPurchaseOrderDetailsClass[Count];
                    int I = 0;

                    while (DR2.Read())
                    {
                        RSDPurchaseOrderDetailsClass DD = DetailsFromReader(DR2);
                        P.DetailsList[I] = DD;

                        // Counts the properties of one position: the CECHYOFERTY rows of the
                        // order's project whose SYMBOL_DEF equals the position's. An order with a
                        // NULL ID_PROJEKTY matches no PROJEKTY row, so each of its positions gets
                        // an empty properties array.
                        FbCommand CmdCount2 = new FbCommand(@"select count(*)
                                                                 from POZZAMOWIENIADACHY pz
                                                                 inner join ZAMOWIENIADACHY zd on (zd.ID_ZAMOWIENIADACHY = pz.ID_ZAMOWIENIADACHY)
                                                                 inner join PROJEKTY pr on (zd.ID_PROJEKTY = pr.ID_PROJEKTY)
                                                                 inner join CECHYOFERTY co on (co.ID_PROJEKTY = pr.ID_PROJEKTY and co.SYMBOL_DEF = pz.SYMBOL_DEF)
                                                                 where 
                                                                   pz.ID_POZZAMOWIENIADACHY=@ID_POZZAMOWIENIADACHY", connection);

                        CmdCount2.Parameters.AddWithValue("@ID_POZZAMOWIENIADACHY",DD.Id_pozzamowieniadachy);
                        int Count2 = Convert.ToInt32(CmdCount2.ExecuteScalar());


                        P.DetailsList[I].DetailsList = new RSDPurchaseOrderPropertiesClass[Count2];

                        FbCommand Cmd3 = new FbCommand(@"select 
                                                                     pz.CECHY,
                                                                     pz.ID_POZZAMOWIENIADACHY,
                                                                     pz.ID_ZAMOWIENIADACHY,
                                                                     CO.KODCECHY,
                                                                     co.NUMERCECHY,
                                                                     co.SYMBOLOBCY,
                                                                     pz.SYMBOL_DEF
                                                                from POZZAMOWIENIADACHY pz
                                                                inner join ZAMOWIENIADACHY zd on (zd.ID_ZAMOWIENIADACHY = pz.ID_ZAMOWIENIADACHY)
                                                                inner join PROJEKTY pr on (zd.ID_PROJEKTY = pr.ID_PROJEKTY)
                                                                inner join CECHYOFERTY co on (co.ID_PROJEKTY = pr.ID_PROJEKTY and co.SYMBOL_DEF = pz.SYMBOL_DEF)
                                                                where 
                                                                   pz.ID_POZZAMOWIENIADACHY=@ID_POZZAMOWIENIADACHY",connection);
        
                        Cmd3.Parameters.AddWithValue("@ID_POZZAMOWIENIADACHY",DD.Id_pozzamowieniadachy);
                        // Each position's property reader is closed before moving on to the next
                        // position.
                        FbDataReader DR3 = Cmd3.ExecuteReader();
                        int I2 = 0;
                        while (DR3.Read())
                        {
                            P.DetailsList[I].DetailsList[I2] = PropertiesFromReader(DR3);
                            I2++;
                        }

                        DR3.Close();

                        I++;
                    }

                    DR2.Close();
                }

                DR.Close();

            }
            finally
            {
                connection.Close();
            }
            return P;
        }

        /// <summary>
        /// Writes a status reply onto the order row id_zamowieniadachy, always updating user, error
        /// text, delivery date, delivery description and NrZamowieniaRef. It opens its own
        /// connection in the shared field and closes it afterwards.
        /// </summary>
        public void SavePurchaseOrderStatus(StoreOrderResult StoreOrderResult, int InstanceID, int ID_Zamowienia, String MessageText, Boolean ErrorOccured)
        {
            this.connection= new FbConnection(ComposeConnectionString());
            connection.Open();
            try
            {
                // When ErrorOccured is true this stays empty, so the SET list leaves
                // Id_StatusyZamowien untouched; otherwise the fragment with its trailing comma
                // lands before UserName and the status is set from StoreOrderResult.OrderId.
                String StatusUpdateString ="";
                if (ErrorOccured == false)
                {
                    StatusUpdateString = "Id_StatusyZamowien = @Id_StatusyZamowien,";
                }

                FbCommand Cmd = new FbCommand(String.Format(
                    @"update zamowieniadachy
                                                       set UserID = @UserID,
                                                           ErrorMessage = @ErrorMessage,
                                                           DataDostawy = @DataDostawy,
                                                           OpisDostawy = @OpisDostawy, 
                                                           NrZamowieniaRef = @NrZamowieniaRef, 
                                                           {0}
                                                           UserName = @UserName                                                           
                                                       where id_zamowieniadachy = @id_zamowieniadachy "
                                                       , StatusUpdateString));
                Cmd.Connection = connection;

                Cmd.Parameters.AddWithValue("@UserID", StoreOrderResult.UserID);
                Cmd.Parameters.AddWithValue("@ErrorMessage", MessageText);
                Cmd.Parameters.AddWithValue("@UserName", StoreOrderResult.UserName);
                Cmd.Parameters.AddWithValue("@OpisDostawy", StoreOrderResult.ShipmentDescription);
                Cmd.Parameters.AddWithValue("@NrZamowieniaRef", StoreOrderResult.Sup_PONumber);

                // DateTime.MinValue stands for no date here and is stored as NULL in DataDostawy.
                if (StoreOrderResult.ShipmentDate == DateTime.MinValue)
                {
                    Cmd.Parameters.AddWithValue("@DataDostawy", DBNull.Value);

                }
                else
                {
                    Cmd.Parameters.AddWithValue("@DataDostawy", StoreOrderResult.ShipmentDate);
                }

                Cmd.Parameters.AddWithValue("@id_zamowieniadachy", ID_Zamowienia);

                // The parameter is added only when the fragment is in the SQL, so the two
                // ErrorOccured checks must stay in step.
                if (ErrorOccured == false)
                {
                    Cmd.Parameters.AddWithValue("@Id_StatusyZamowien", StoreOrderResult.OrderId);
                }

                Cmd.ExecuteNonQuery();

                
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Returns the largest TYPDEF of the GRUPY rows whose SYMBOLOBCY matches the code. With no
        /// match MAX gives NULL, which ExecuteScalar returns as DBNull and Convert.ToString turns
        /// into an empty string, which the caller treats as no group.
        /// </summary>
        private string GetGroupType(string ProductGroupCode)
        {
            String RetVal = null;

            String Sql = "SELECT MAX(TYPDEF) FROM GRUPY WHERE SYMBOLOBCY=@GRUPA";

            FbCommand Cmd = new FbCommand(Sql, connection);
            Cmd.Parameters.AddWithValue("@GRUPA",ProductGroupCode);

            Object R = Cmd.ExecuteScalar();
            if (R != null)
            {
                RetVal = Convert.ToString(R);
            }

            return RetVal;        
        }

        /// <summary>
        /// Writes the send reply onto the order row: user, instance, PurchaseOrderHeaderID from
        /// StoreOrderResult.OrderId, error text, send date and status. On success the status
        /// becomes 2; on error the status read first is written back, so a failed send leaves it as
        /// it was.
        /// </summary>
        public void SavePurchaseOrderResult(StoreOrderResult StoreOrderResult, int InstanceID, int ID_Zamowienia, String ErrorText, Boolean ErrorOccured)
        {
            this.connection = new FbConnection(ComposeConnectionString());
            connection.Open();
            try
            {
                // Default used when the order has no status or there is no such row, since MAX
                // over no rows also gives NULL.
                Int32 OldID_StatusyZamowien = 1;

                FbCommand CmdOldStatus = new FbCommand("select max(Id_StatusyZamowien) from Zamowieniadachy where id_zamowieniadachy = @id_zamowieniadachy");
                CmdOldStatus.Connection = connection;
                CmdOldStatus.Parameters.AddWithValue("@id_zamowieniadachy", ID_Zamowienia);
                Object oldStatusValue = CmdOldStatus.ExecuteScalar();
                if (Convert.IsDBNull(oldStatusValue) == false)
                {
                    OldID_StatusyZamowien = Convert.ToInt32(oldStatusValue);
                }

                FbCommand Cmd = new FbCommand(@"update zamowieniadachy
                                                       set UserID = @UserID,
                                                           InstanceID = @InstanceID,
                                                           PurchaseOrderHeaderID =  @PurchaseOrderHeaderID,
                                                           ErrorMessage = @ErrorMessage,
                                                           Id_StatusyZamowien = @Id_StatusyZamowien,
                                                           UserName = @UserName,
                                                           DataWysylki = @DataWysylki   
                                                       where id_zamowieniadachy = @id_zamowieniadachy ");
                Cmd.Connection = connection;


                Cmd.Parameters.AddWithValue("@UserID", StoreOrderResult.UserID);
                Cmd.Parameters.AddWithValue("@InstanceID", InstanceID);
                Cmd.Parameters.AddWithValue("@PurchaseOrderHeaderID", StoreOrderResult.OrderId);
                Cmd.Parameters.AddWithValue("@ErrorMessage", ErrorText);
                Cmd.Parameters.AddWithValue("@UserName", StoreOrderResult.UserName);

                // A SendDate of DateTime.MinValue is stored as NULL in DataWysylki.
                if (StoreOrderResult.SendDate == DateTime.MinValue)
                {
                    Cmd.Parameters.AddWithValue("@DataWysylki", DBNull.Value);

                }
                else
                {
                    Cmd.Parameters.AddWithValue("@DataWysylki", StoreOrderResult.SendDate);
                }

                Cmd.Parameters.AddWithValue("@id_zamowieniadachy", ID_Zamowienia);

                if (ErrorOccured == false)
                {
                    Cmd.Parameters.AddWithValue("@Id_StatusyZamowien", 2);
                }
                else
                {
                    Cmd.Parameters.AddWithValue("@Id_StatusyZamowien", OldID_StatusyZamowien);
                }

                Cmd.ExecuteNonQuery();

            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Sends the local order to the service and records the reply on the order row, returning
        /// true only when the service answers with ErrorCode 0.
        /// </summary>
        public bool InvokeSendPurchaseOrder()
        {
            bool Result = false;
            this.connection = new FbConnection(ComposeConnectionString());
            ResultMessage RM = new ResultMessage();
            // ErrorCode starts at 404 so that a failure before the service replies is saved with
            // the error flag set; StoreOrderResult is likewise prefilled so the save in the catch
            // block has an object to read.
            RM.ErrorCode = 404;
            StoreOrderResult StoreOrderResult = new StoreOrderResult();

            try
            {
                connection.Open();
                RSDPurchaseOrderHeaderClass PurchaseHeader = SerializePurchaseOrderData();
                
                if (PurchaseHeader == null)
                {
                    throw new Exception("Purchase order not found in local database!");
                }

                // The proxy is kept in the shared scmService field and pointed at
                // ProgramSettings.WebserviceURL; RSDVersion, login, password and InstanceID go
                // with every request.
                scmService = new rsd_ifc();
                scmService.Url = ProgramSettings.WebserviceURL;
                RM = scmService.SendPurchaseOrder(
                     ProgramSettings.RSDVersion
                   , ProgramSettings.ServerLogin
                   , ProgramSettings.ServerPassword
                   , ProgramSettings.InstanceID
                   , PurchaseHeader
                   , out StoreOrderResult
                   );

                // This save opens a new connection in the shared field; SerializePurchaseOrderData
                // has already closed the one opened above.
                SavePurchaseOrderResult(StoreOrderResult, ProgramSettings.InstanceID, ProgramSettings.Id, RM.ErrorMessage, RM.ErrorCode != 0);
                Result = RM.ErrorCode == 0;

                // A non-zero ErrorCode is only reported, not thrown, so the save above has already
                // recorded the error text.
                if (Result == false)
                {
                    if (ProgramSettings.SilentMode == false)
                    {
                        Console.WriteLine(RM.ErrorMessage);
                        Console.WriteLine("Wciśnij ENTER aby kontynuować...");
                        Console.ReadLine();
                    }
                }
                else
                {
                    // On success, a ShipmentDescription that parses as an absolute http or https
                    // address is opened through Process.Start and anything else is ignored; the
                    // empty catch keeps a failure here from reaching the outer catch, which would
                    // record the sent order as failed.
                    try
                    {
                    if (String.IsNullOrEmpty(StoreOrderResult.ShipmentDescription) == false)
                    {
                        Uri shipmentUri;
                        if (Uri.TryCreate(StoreOrderResult.ShipmentDescription, UriKind.Absolute, out shipmentUri)
                            && (shipmentUri.Scheme == Uri.UriSchemeHttp || shipmentUri.Scheme == Uri.UriSchemeHttps))
                        {
                            Process.Start(shipmentUri.AbsoluteUri);
                        }
                    }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // ErrorCode is not changed here, so it is still 404 if the exception came before
                // the reply and the error flag is then set; the save runs on a fresh connection,
                // and an exception from it leaves this method.
                RM.ErrorMessage = ex.Message;
                SavePurchaseOrderResult(StoreOrderResult, ProgramSettings.InstanceID, ProgramSettings.Id, RM.ErrorMessage, RM.ErrorCode != 0);

                if (ProgramSettings.SilentMode == false)
                {
                    Console.WriteLine(ex.Message);
                    Console.WriteLine("Wciśnij ENTER aby kontynuować...");
                    Console.ReadLine();
                }

            }
            finally
            {
                connection.Close();
            }
            return Result;
        }







        //************************************************ Download Product Database **************************

        private Int32 GetNewPKDefinicje()
        {
            // Next RODZAJ value, one above the current maximum, read inside the shared transaction
            // so earlier inserts for the same group count: with a maximum of 41 it returns 42, and
            // on an empty table COALESCE gives 0 + 1 = 1.
            FbCommand Cmd = new FbCommand("select  COALESCE (max(RODZAJ),0)+1 from DEFINICJE", connection);
            Cmd.Transaction = transaction;
            return Convert.ToInt32(Cmd.ExecuteScalar());
        }

        private void ExecuteQuery(RSDProductSchema Schema)
        {
            string SQL;

            if (CheckDefinicjeExists(Schema))
            {
                SQL = Schema.SQLUpdate;
            }
            else
            {
                SQL = Schema.SQLInsert;
            }

            FbCommand Cmd = new FbCommand(SQL, connection);
            Cmd.Parameters.AddWithValue("@RODZAJ", GetNewPKDefinicje());

            Cmd.Transaction = transaction;
            Cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// True when DEFINICJE already holds a row with the schema's symbol, counted within the
        /// shared transaction.
        /// </summary>
        private bool CheckDefinicjeExists(RSDProductSchema Schema)
        {
             FbCommand Cmd = new FbCommand("select count(*) from DEFINICJE where SYMBOL = @SYMBOL", connection );
            Cmd.Parameters.AddWithValue("@SYMBOL", Schema.Symbol);
            Cmd.Transaction = transaction;
            return (Convert.ToInt32(Cmd.ExecuteScalar()) > 0);
        }

        /// <summary>
        /// Writes one DEFINICJE row per property value of the group, printing its code and name as
        /// it goes. Each schema is built from the shared groupCode and filled by the method chosen
        /// from groupType B, A or O; any other type leaves the schema as its constructor made it
        /// before it is saved.
        /// </summary>
        private void WstawDefinicjeProduktu(ProductGroupExp Group)
        {
            for (int I = 0; I < Group.PropertyValues.Length; ++I)
            {
                Console.Write(Group.PropertyValues[I].Code + " " + Group.PropertyValues[I].Name + "........");

                RSDProductSchema Schema = new RSDProductSchema(groupCode);

                switch (groupType)
                {
                    case "B":
                        Schema.PobierzTypPokrycie(Group.PropertyValues[I]);
                        break;
                    case "A":
                        Schema.PobierzTypAkcesorium(Group.PropertyValues[I]);
                        break;
                    case "O":
                        Schema.PobierzTypObrobka(Group.PropertyValues[I]);
                        break;
                }

                ExecuteQuery(Schema);

                Console.WriteLine("...OK");

            }
        }

        private void DownloadDefinicjePozostale(PropertyExp Property)
        {

        }

        /// <summary>
        /// Gets the next ID_CECHYGRUP from the SET_NUM_CECHYGRUP stored procedure through its NUM
        /// output parameter, inside the shared transaction.
        /// </summary>
        private Int32 GetNewPKCechyGrup()
        {
            FbCommand Cmd = new FbCommand("SET_NUM_CECHYGRUP", connection);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Transaction = transaction;

            FbParameter P = Cmd.Parameters.Add("@NUM", FbDbType.Integer);
            P.Direction = ParameterDirection.Output;

            Cmd.ExecuteNonQuery();

            return Convert.ToInt32(P.Value);
        }

        /// <summary>
        /// True when DEFCECHY already has a row for this definition symbol, value code and property
        /// number.
        /// </summary>
        private bool CheckDefCechyExists(string DefinicjeSymbol, string KodCechy, Int32 NumerCechy)
        {
            FbCommand Cmd = new FbCommand(@"select count(*) from DEFCECHY 
                                            where SYMBOL_DEF = @SYMBOL_DEF and 
                                                  KODCECHY = @KODCECHY and
                                                  NUMERCECHY = @NUMERCECHY", connection);
            Cmd.Transaction = transaction;
            Cmd.Parameters.AddWithValue("@SYMBOL_DEF", DefinicjeSymbol);
            Cmd.Parameters.AddWithValue("@KODCECHY", KodCechy);
            Cmd.Parameters.AddWithValue("@NUMERCECHY", NumerCechy);
            return (Convert.ToInt32(Cmd.ExecuteScalar()) > 0);
        }

        /// <summary>
        /// Inserts a DEFCECHY row for one property value unless that symbol, code and number
        /// already exist; an existing row is left as it is, so a changed name is not written over
        /// it.
        /// </summary>
        private void DownloadPropertyValues(string DefinicjeSymbol, Int32 NumerCechy, string KodCechy, PropertyValueExp PropertyValue)
        {
            if (CheckDefCechyExists(DefinicjeSymbol, KodCechy, NumerCechy) == false)
            { 
                FbCommand Cmd = new FbCommand(@"insert into DEFCECHY(SYMBOL_DEF,KODCECHY,NUMERCECHY,NAZWACECHY,SYMBOLOBCY) 
                                                values(@SYMBOL_DEF,@KODCECHY,@NUMERCECHY,@NAZWACECHY,@SYMBOLOBCY)", connection);
                Cmd.Transaction = transaction;
                Cmd.Parameters.AddWithValue("@SYMBOL_DEF", DefinicjeSymbol);
                Cmd.Parameters.AddWithValue("@KODCECHY", KodCechy);
                Cmd.Parameters.AddWithValue("@NUMERCECHY", NumerCechy);
                Cmd.Parameters.AddWithValue("@NAZWACECHY", PropertyValue.Name);
                Cmd.Parameters.AddWithValue("@SYMBOLOBCY", PropertyValue.Code);
                Cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a CECHYGRUP row for a group property. The INSERT ... SELECT takes ID_GRUPY from
        /// GRUPY rows whose SYMBOLOBCY equals the group code, so nothing is written when the group
        /// is missing and one row per match otherwise, all with the same new id.
        /// </summary>
        private void WstawWlasciwosci(PropertyExp Property, string GroupCode)
        {
            Int32 IdCechyGrup = GetNewPKCechyGrup();
            

            string SQL = @"insert into CECHYGRUP(ID_CECHYGRUP,NUMERCECHY,NAZWACECHY,SYMBOLOBCY,ID_GRUPY)
                                                       select  @ID_CECHYGRUP,@NUMERCECHY,@NAZWACECHY,@SYMBOLOBCYCECHY,ID_GRUPY from GRUPY 
                                                       where  SYMBOLOBCY = @SYMBOLOBCY";


            FbCommand Cmd = new FbCommand(SQL, connection);
            Cmd.Transaction = transaction;

            Cmd.Parameters.AddWithValue("@ID_CECHYGRUP", IdCechyGrup);
            // Stored one lower than the property's Number: a Number of 3 is saved as 2.
            Cmd.Parameters.AddWithValue("@NUMERCECHY", Property.Number - 1);
            Cmd.Parameters.AddWithValue("@NAZWACECHY", Property.Name);
            Cmd.Parameters.AddWithValue("@SYMBOLOBCYCECHY", Property.Code);
            Cmd.Parameters.AddWithValue("@SYMBOLOBCY", GroupCode);
            Cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// Deletes every DEFCECHY row whose SYMBOL_DEF belongs to a DEFINICJE row of the group with
        /// this SYMBOLOBCY, active or not, within the shared transaction.
        /// </summary>
        private void UsunDefCechy(string groupCode)
        {
            FbCommand Cmd = new FbCommand(@"delete from DEFCECHY 
                                                 where DEFCECHY.SYMBOL_DEF in 
                                                 (select DF.SYMBOL from DEFINICJE DF
                                                  inner join GRUPY GR on (GR.ID_GRUPY = DF.ID_GRUPY) 
                                                  where GR.SYMBOLOBCY = @SYMBOLOBCY)", connection);
            Cmd.Parameters.AddWithValue("@SYMBOLOBCY", groupCode);
            Cmd.Transaction = transaction;
            Cmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Clears a group before it is reloaded: its DEFCECHY rows first, then its CECHYGRUP rows,
        /// and last its DEFINICJE rows are marked AKTYWNY='N' instead of being deleted. Rows kept
        /// this way are still found by CheckDefinicjeExists, so ExecuteQuery updates rather than
        /// inserts them.
        /// </summary>
        private void UsunDefinicje(ProductGroupExp Group)
        {

            UsunDefCechy(Group.Code);

            FbCommand Cmd = new FbCommand(@"delete from CECHYGRUP
                                                    where ID_GRUPY IN 
                                                    (select GR.ID_GRUPY from GRUPY GR 
                                                     where GR.SYMBOLOBCY = @SYMBOLOBCY)", connection);
            Cmd.Transaction = transaction;
            Cmd.Parameters.AddWithValue("@SYMBOLOBCY", Group.Code);
            Cmd.ExecuteNonQuery();

            
            FbCommand CmdDef = new FbCommand(@"update DEFINICJE
                                                     set AKTYWNY='N'  
                                                    where ID_GRUPY IN 
                                                    (select GR.ID_GRUPY from GRUPY GR 
                                                     where GR.SYMBOLOBCY = @SYMBOLOBCY)", connection);
            CmdDef.Transaction = transaction;
            CmdDef.Parameters.AddWithValue("@SYMBOLOBCY", Group.Code);
            CmdDef.ExecuteNonQuery();

        
        }

        /// <summary>
        /// Walks a tree of property values depth first, giving each value a code made of its
        /// ancestors' codes joined with @ and a property number one higher per level. Starting from
        /// an empty parent and number 1, a value R gets code R at number 1 and its child G gets R@G
        /// at number 2. Every value is written under the product symbol KodProduktu through
        /// DownloadPropertyValues.
        /// </summary>
        private void WstawWartosciWlasciwosci(string ParentCode, Int32 NumerCechy, string KodProduktu, PropertyValueExp[] PropertyValues)
        {
            for (int I = 0; I < PropertyValues.Length; ++I)
            {
                string ValueCode = string.Empty;

                if (ParentCode == string.Empty)
                {
                    ValueCode = PropertyValues[I].Code;
                }
                else
                {
                    ValueCode = ParentCode + "@" + PropertyValues[I].Code;
                }

                DownloadPropertyValues(KodProduktu, NumerCechy, ValueCode, PropertyValues[I]);

                // Recursion stops at values whose PropertyValues array is empty.
                if (PropertyValues[I].PropertyValues.Length > 0)
                {
                    WstawWartosciWlasciwosci(ValueCode, NumerCechy + 1, KodProduktu, PropertyValues[I].PropertyValues);
                }

            }
        
        
        }

        /// <summary>
        /// Reloads one downloaded group in a single transaction held in the shared field: clear old
        /// data, write definitions, then group properties, then property values; any exception
        /// rolls all of it back and is rethrown. A group with no properties is skipped before the
        /// transaction starts.
        /// </summary>
        private void DownloadProductGroup(scmInvoker.SOLRELOR.ProductGroupExp Group)
        {            
            if (Group.Properties.Length == 0)
            {
                return;
            }

            

            // Every helper called below enlists its commands in this transaction, so the whole
            // group commits or rolls back together.
            transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);

            try
            {
                UsunDefinicje(Group);
                WstawDefinicjeProduktu(Group);

                // Starts at index 1, so Properties[0] gets no CECHYGRUP row.
                for (int I = 1; I < Group.Properties.Length; ++I)
                {      
                    WstawWlasciwosci(Group.Properties[I],Group.Code);
                }

                // Each top-level property value is the product symbol for its own subtree, which
                // starts at property number 1.
                for (int I = 0; I < Group.PropertyValues.Length; ++I)
                {
                    WstawWartosciWlasciwosci(string.Empty, 1, Group.PropertyValues[I].Code, Group.PropertyValues[I].PropertyValues);
                }

                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }

        }


        //************************************************ Import Product Database **************************

        private void InsertDefCechy(DefCecha cecha)
        {
            // Copies one imported property value to every active DEFINICJE row of the group named
            // in cecha.grupa, so a group with three active definitions gets three DEFCECHY rows
            // from one entry and a group with none gets nothing.
            FbCommand Cmd = new FbCommand(@"insert into DEFCECHY(SYMBOL_DEF,KODCECHY,NUMERCECHY,NAZWACECHY,SYMBOLOBCY)                                                  
                                                  select DF.SYMBOL,@KODCECHY,@NUMERCECHY,@NAZWACECHY,@SYMBOLOBCY from DEFINICJE DF
                                                  inner join GRUPY GR on (GR.ID_GRUPY = DF.ID_GRUPY) 
                                                  where DF.AKTYWNY='T' AND GR.SYMBOLOBCY = @SYMBOLOBCYGRUPY", connection);
            Cmd.Parameters.AddWithValue("@KODCECHY", cecha.kodwartoscicechy);
            Cmd.Parameters.AddWithValue("@NUMERCECHY", cecha.numercechy);
            Cmd.Parameters.AddWithValue("@NAZWACECHY", cecha.nazwacechy);
            Cmd.Parameters.AddWithValue("@SYMBOLOBCY", cecha.symbolobcy);
            Cmd.Parameters.AddWithValue("@SYMBOLOBCYGRUPY", cecha.grupa);
            Cmd.Transaction = transaction;
            Cmd.ExecuteNonQuery();        
        }

        /// <summary>
        /// Replaces a group's DEFCECHY rows with those from the XML file at
        /// ProgramSettings.XmlFileName in one transaction, returning true only after commit. Errors
        /// are caught, the transaction is rolled back when one exists, and false is returned
        /// without any console output.
        /// </summary>
        public bool InvokeImportProductDatabase()
        {
            bool RetVal = false;
            ResultMessage RM = new ResultMessage();
            this.connection = new FbConnection(ComposeConnectionString());
            StreamReader SR = null;
            XmlTextReader XTR = null;

            try
            {
                XmlSerializer Ser = new XmlSerializer(typeof(DefCechy));
                SR = new StreamReader(ProgramSettings.XmlFileName);
                XTR = new XmlTextReader(SR);
                // With no resolver the reader does not fetch external entities or DTDs referenced
                // by the file.
                XTR.XmlResolver = null;
                DefCechy defCechy = (DefCechy)Ser.Deserialize(XTR);
                // An empty defcecha array returns false before the connection is opened.
                if (defCechy.defcecha.Length == 0)
                {
                    return false;
                }

                connection.Open();
                transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
                // Only the group of the first entry is cleared, while every entry is inserted for
                // the group it names.
                UsunDefCechy(defCechy.defcecha[0].grupa);
                foreach (DefCecha cecha in defCechy.defcecha)
                {
                    InsertDefCechy(cecha);
                }

                transaction.Commit();
                RetVal = true;
            }
            catch (Exception ex)
            {
                RM.ErrorMessage = ex.Message;
                if (transaction != null)
                {
                    transaction.Rollback();
                }
            }
            finally
            {
                // The finally block also runs after the early return, closing the readers and the
                // connection even when it was never opened.
                if (SR != null)
                {
                    SR.Close();
                }

                if (XTR != null)
                {
                    XTR.Close();
                }

                connection.Close();
            }


            return RetVal;
        }

        //------------------------------------------------------------------------------------------------

        public bool InvokeGetProductDatabase()
        {
            // Downloads the product packet from the service and reloads each group whose code has
            // a type in GRUPY, returning true only if every group was processed. A positive
            // ErrorCode from the service becomes an exception; groups are handled in order, each
            // in its own transaction, so a failure stops the loop while earlier groups stay
            // committed.
            Console.WriteLine("Pobieranie bazy produktów...");
            bool Result = false;
            this.connection = new FbConnection(ComposeConnectionString());
            ResultMessage RM = new ResultMessage();
            PacketData Packet = null;

            try
            {
                connection.Open();
                scmService = new rsd_ifc();
                scmService.Url = ProgramSettings.WebserviceURL;
                RM = scmService.GetPacketData(ProgramSettings.RSDVersion, ProgramSettings.ServerLogin, ProgramSettings.ServerPassword, ProgramSettings.InstanceID, out Packet);
                if (RM.ErrorCode > 0)
                {
                    throw new Exception(RM.ErrorMessage);
                }



                for (int I = 0; I < Packet.ProductGroup.Length; ++I)
                {

                    // groupCode and groupType must be set before DownloadProductGroup, because
                    // WstawDefinicjeProduktu reads them from the fields.
                    this.groupCode = Packet.ProductGroup[I].Code;
                    this.groupType = GetGroupType(groupCode);

                    // An empty type means GetGroupType found no GRUPY row for the code, so the
                    // group is reported and skipped.
                    if (string.IsNullOrEmpty(this.groupType))
                    {
                        Console.WriteLine("Grupa :" + Packet.ProductGroup[I].Name + " Brak zdefiniowanej grupy w RS Dachy!");
                    }
                    else
                    {
                        Console.WriteLine("Grupa :" + Packet.ProductGroup[I].Name + "(" + Packet.ProductGroup[I].Code + ")");
                        Console.WriteLine("-------------------------");
                        DownloadProductGroup(Packet.ProductGroup[I]);
                    }
                }

                Result = true;
            }
            catch (Exception ex)
            {
                // The exception text is shown and the method returns false; nothing is written
                // back, and in SilentMode the error is not shown at all.
                if (ProgramSettings.SilentMode == false)
                {
                    Console.WriteLine(ex.Message);
                    Console.WriteLine("Wciśnij ENTER aby kontynuować...");
                    Console.ReadLine();
                }
            }
            finally
            {
                connection.Close();
            }

            return Result;
        }

        //------------------------------------------------------------------

        public bool InvokeGetPurchaseOrderStatus()
        {
            // Asks the service for the status of the local order and saves the reply with
            // SavePurchaseOrderStatus, which changes the order's status only when the service
            // reports no error. Returns true only for ErrorCode 0; as in InvokeSendPurchaseOrder,
            // the preset 404 marks failures before the reply as errors.
            bool Result = false;
            this.connection = new FbConnection(ComposeConnectionString());
            ResultMessage RM = new ResultMessage();
            RM.ErrorCode = 404;
            StoreOrderResult StoreOrderResult = new StoreOrderResult();

            try
            {
                connection.Open();
                RSDPurchaseOrderHeaderClass PurchaseHeader = SerializePurchaseOrderData();
                if (PurchaseHeader == null)
                {
                    throw new Exception("Purchase order not found in local database!");
                }

                scmService = new rsd_ifc();
                scmService.Url = ProgramSettings.WebserviceURL;

                RM = scmService.GetPurchaseOrderStatus(
                      ProgramSettings.RSDVersion
                    , ProgramSettings.ServerLogin
                    , ProgramSettings.ServerPassword
                    , ProgramSettings.InstanceID
                    , PurchaseHeader
                    , out StoreOrderResult
                    );

                // As on the send path, this save runs on its own connection because
                // SerializePurchaseOrderData closed the first one.
                SavePurchaseOrderStatus(StoreOrderResult, ProgramSettings.InstanceID, ProgramSettings.Id, RM.ErrorMessage, RM.ErrorCode != 0);
                Result = RM.ErrorCode == 0;

                if (Result == false)
                {
                    if (ProgramSettings.SilentMode == false)
                    {
                        Console.WriteLine(RM.ErrorMessage);
                        Console.WriteLine("Wciśnij ENTER aby kontynuować...");
                        Console.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                RM.ErrorMessage = ex.Message;
                // Saving from the catch as well writes the exception text into ErrorMessage of the
                // order row.
                SavePurchaseOrderStatus(StoreOrderResult, ProgramSettings.InstanceID, ProgramSettings.Id, RM.ErrorMessage, RM.ErrorCode != 0);

                if (ProgramSettings.SilentMode == false)
                {
                    Console.WriteLine(ex.Message);
                    Console.WriteLine("Wciśnij ENTER aby kontynuować...");
                    Console.ReadLine();
                }

            }
            finally
            {
                connection.Close();
            }
            return Result;
        }

        //------------------------------------------------------------------------------
    }
}
