namespace scmInvoker.SOLRELOR {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="rsd_ifcSoap", Namespace="http://tempuri.org/")]
    public partial class rsd_ifc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPacketDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendPurchaseOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPurchaseOrderStatusOperationCompleted;
        
        /// <remarks/>
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        /// <remarks/>
        public event GetPacketDataCompletedEventHandler GetPacketDataCompleted;
        
        /// <remarks/>
        public event SendPurchaseOrderCompletedEventHandler SendPurchaseOrderCompleted;
        
        /// <remarks/>
        public event GetPurchaseOrderStatusCompletedEventHandler GetPurchaseOrderStatusCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HelloWorld", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void HelloWorldAsync() {
            if ((this.HelloWorldOperationCompleted == null)) {
                this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
            }
            this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, null);
        }
        
        private void OnHelloWorldOperationCompleted(object arg) {
            if ((this.HelloWorldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPacketData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResultMessage GetPacketData(int version, string login, string password, int instanceID, out PacketData data) {
            object[] results = this.Invoke("GetPacketData", new object[] {
                        version,
                        login,
                        password,
                        instanceID});
            data = ((PacketData)(results[1]));
            return ((ResultMessage)(results[0]));
        }
        
        /// <remarks/>
        public void GetPacketDataAsync(int version, string login, string password, int instanceID) {
            if ((this.GetPacketDataOperationCompleted == null)) {
                this.GetPacketDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPacketDataOperationCompleted);
            }
            this.InvokeAsync("GetPacketData", new object[] {
                        version,
                        login,
                        password,
                        instanceID}, this.GetPacketDataOperationCompleted, null);
        }
        
        private void OnGetPacketDataOperationCompleted(object arg) {
            if ((this.GetPacketDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPacketDataCompleted(this, new GetPacketDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendPurchaseOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResultMessage SendPurchaseOrder(int version, string login, string password, int instanceID, RSDPurchaseOrderHeaderClass PurchaseOrder, out StoreOrderResult storeOrderResult) {
            object[] results = this.Invoke("SendPurchaseOrder", new object[] {
                        version,
                        login,
                        password,
                        instanceID,
                        PurchaseOrder});
            storeOrderResult = ((StoreOrderResult)(results[1]));
            return ((ResultMessage)(results[0]));
        }
        
        /// <remarks/>
        public void SendPurchaseOrderAsync(int version, string login, string password, int instanceID, RSDPurchaseOrderHeaderClass PurchaseOrder) {
            if ((this.SendPurchaseOrderOperationCompleted == null)) {
                this.SendPurchaseOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendPurchaseOrderOperationCompleted);
            }
            this.InvokeAsync("SendPurchaseOrder", new object[] {
                        version,
                        login,
                        password,
                        instanceID,
                        PurchaseOrder}, this.SendPurchaseOrderOperationCompleted, null);
        }
        
        private void OnSendPurchaseOrderOperationCompleted(object arg) {
            if ((this.SendPurchaseOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendPurchaseOrderCompleted(this, new SendPurchaseOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPurchaseOrderStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResultMessage GetPurchaseOrderStatus(int version, string login, string password, int instanceID, RSDPurchaseOrderHeaderClass PurchaseOrder, out StoreOrderResult storeOrderResult) {
            object[] results = this.Invoke("GetPurchaseOrderStatus", new object[] {
                        version,
                        login,
                        password,
                        instanceID,
                        PurchaseOrder});
            storeOrderResult = ((StoreOrderResult)(results[1]));
            return ((ResultMessage)(results[0]));
        }
        
        /// <remarks/>
        public void GetPurchaseOrderStatusAsync(int version, string login, string password, int instanceID, RSDPurchaseOrderHeaderClass PurchaseOrder) {
            if ((this.GetPurchaseOrderStatusOperationCompleted == null)) {
                this.GetPurchaseOrderStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPurchaseOrderStatusOperationCompleted);
            }
            this.InvokeAsync("GetPurchaseOrderStatus", new object[] {
                        version,
                        login,
                        password,
                        instanceID,
                        PurchaseOrder}, this.GetPurchaseOrderStatusOperationCompleted, null);
        }
        
        private void OnGetPurchaseOrderStatusOperationCompleted(object arg) {
            if ((this.GetPurchaseOrderStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPurchaseOrderStatusCompleted(this, new GetPurchaseOrderStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ResultMessage {
        
        private int errorCodeField;
        
        private string errorMessageField;
        
        /// <remarks/>
        public int ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class StoreOrderResult {
        
        private int orderIdField;
        
        private int userIDField;
        
        private string userNameField;
        
        private System.DateTime sendDateField;
        
        private System.DateTime shipmentDateField;
        
        private string shipmentDescriptionField;
        
        private string sup_PONumberField;
        
        /// <remarks/>
        public int OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        public int UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime SendDate {
            get {
                return this.sendDateField;
            }
            set {
                this.sendDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ShipmentDate {
            get {
                return this.shipmentDateField;
            }
            set {
                this.shipmentDateField = value;
            }
        }
        
        /// <remarks/>
        public string ShipmentDescription {
            get {
                return this.shipmentDescriptionField;
            }
            set {
                this.shipmentDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string Sup_PONumber {
            get {
                return this.sup_PONumberField;
            }
            set {
                this.sup_PONumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PacketData {
        
        private ProductGroupExp[] productGroupField;
        
        /// <remarks/>
        public ProductGroupExp[] ProductGroup {
            get {
                return this.productGroupField;
            }
            set {
                this.productGroupField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProductGroupExp {
        
        private string codeField;
        
        private string nameField;
        
        private PropertyExp[] propertiesField;
        
        private PropertyValueExp[] propertyValuesField;
        
        /// <remarks/>
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public PropertyExp[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        /// <remarks/>
        public PropertyValueExp[] PropertyValues {
            get {
                return this.propertyValuesField;
            }
            set {
                this.propertyValuesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PropertyExp {
        
        private int numberField;
        
        private string codeField;
        
        private string nameField;
        
        /// <remarks/>
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PropertyValueExp {
        
        private string codeField;
        
        private string nameField;
        
        private PropertyValueExp[] propertyValuesField;
        
        private TechPropertyValueExp[] techPropertyValuesField;
        
        /// <remarks/>
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public PropertyValueExp[] PropertyValues {
            get {
                return this.propertyValuesField;
            }
            set {
                this.propertyValuesField = value;
            }
        }
        
        /// <remarks/>
        public TechPropertyValueExp[] TechPropertyValues {
            get {
                return this.techPropertyValuesField;
            }
            set {
                this.techPropertyValuesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TechPropertyValueExp {
        
        private string codeField;
        
        private string nameField;
        
        /// <remarks/>
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RSDPurchaseOrderHeaderClass {
        
        private int id_zamowieniadachyField;
        
        private int id_projektyField;
        
        private System.Guid unique_idField;
        
        private string nrzamowieniaField;
        
        private string nrzamowieniarefField;
        
        private System.DateTime datazamowieniaField;
        
        private System.DateTime dataodbioruField;
        
        private int id_statusyzamowienField;
        
        private int id_sposobywysylekField;
        
        private string kodsposobuwysylkiField;
        
        private string kodsposobuplatnosciField;
        
        private string kodsdokumentudostawyField;
        
        private int typadresuField;
        
        private string nazwaodbiorcyField;
        
        private string adr_ulicaField;
        
        private string adr_kodpocztowyField;
        
        private string adr_miastoField;
        
        private string adr_pocztaField;
        
        private string adr_kontaktField;
        
        private string adr_telefonField;
        
        private string opisField;
        
        private RSDPurchaseOrderDetailsClass[] detailsListField;
        
        /// <remarks/>
        public int Id_zamowieniadachy {
            get {
                return this.id_zamowieniadachyField;
            }
            set {
                this.id_zamowieniadachyField = value;
            }
        }
        
        /// <remarks/>
        public int Id_projekty {
            get {
                return this.id_projektyField;
            }
            set {
                this.id_projektyField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid Unique_id {
            get {
                return this.unique_idField;
            }
            set {
                this.unique_idField = value;
            }
        }
        
        /// <remarks/>
        public string Nrzamowienia {
            get {
                return this.nrzamowieniaField;
            }
            set {
                this.nrzamowieniaField = value;
            }
        }
        
        /// <remarks/>
        public string Nrzamowieniaref {
            get {
                return this.nrzamowieniarefField;
            }
            set {
                this.nrzamowieniarefField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Datazamowienia {
            get {
                return this.datazamowieniaField;
            }
            set {
                this.datazamowieniaField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Dataodbioru {
            get {
                return this.dataodbioruField;
            }
            set {
                this.dataodbioruField = value;
            }
        }
        
        /// <remarks/>
        public int Id_statusyzamowien {
            get {
                return this.id_statusyzamowienField;
            }
            set {
                this.id_statusyzamowienField = value;
            }
        }
        
        /// <remarks/>
        public int Id_sposobywysylek {
            get {
                return this.id_sposobywysylekField;
            }
            set {
                this.id_sposobywysylekField = value;
            }
        }
        
        /// <remarks/>
        public string Kodsposobuwysylki {
            get {
                return this.kodsposobuwysylkiField;
            }
            set {
                this.kodsposobuwysylkiField = value;
            }
        }
        
        /// <remarks/>
        public string Kodsposobuplatnosci {
            get {
                return this.kodsposobuplatnosciField;
            }
            set {
                this.kodsposobuplatnosciField = value;
            }
        }
        
        /// <remarks/>
        public string Kodsdokumentudostawy {
            get {
                return this.kodsdokumentudostawyField;
            }
            set {
                this.kodsdokumentudostawyField = value;
            }
        }
        
        /// <remarks/>
        public int Typadresu {
            get {
                return this.typadresuField;
            }
            set {
                this.typadresuField = value;
            }
        }
        
        /// <remarks/>
        public string Nazwaodbiorcy {
            get {
                return this.nazwaodbiorcyField;
            }
            set {
                this.nazwaodbiorcyField = value;
            }
        }
        
        /// <remarks/>
        public string Adr_ulica {
            get {
                return this.adr_ulicaField;
            }
            set {
                this.adr_ulicaField = value;
            }
        }
        
        /// <remarks/>
        public string Adr_kodpocztowy {
            get {
                return this.adr_kodpocztowyField;
            }
            set {
                this.adr_kodpocztowyField = value;
            }
        }
        
        /// <remarks/>
        public string Adr_miasto {
            get {
                return this.adr_miastoField;
            }
            set {
                this.adr_miastoField = value;
            }
        }
        
        /// <remarks/>
        public string Adr_poczta {
            get {
                return this.adr_pocztaField;
            }
            set {
                this.adr_pocztaField = value;
            }
        }
        
        /// <remarks/>
        public string Adr_kontakt {
            get {
                return this.adr_kontaktField;
            }
            set {
                this.adr_kontaktField = value;
            }
        }
        
        /// <remarks/>
        public string Adr_telefon {
            get {
                return this.adr_telefonField;
            }
            set {
                this.adr_telefonField = value;
            }
        }
        
        /// <remarks/>
        public string Opis {
            get {
                return this.opisField;
            }
            set {
                this.opisField = value;
            }
        }
        
        /// <remarks/>
        public RSDPurchaseOrderDetailsClass[] DetailsList {
            get {
                return this.detailsListField;
            }
            set {
                this.detailsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RSDPurchaseOrderDetailsClass {
        
        private int id_pozzamowieniadachyField;
        
        private int id_zamowieniadachyField;
        
        private string symbol_defField;
        
        private string nazwaField;
        
        private decimal iloscField;
        
        private int rozmiarxField;
        
        private int rozmiaryField;
        
        private int rozmiarzField;
        
        private string cechyField;
        
        private RSDPurchaseOrderPropertiesClass[] detailsListField;
        
        /// <remarks/>
        public int Id_pozzamowieniadachy {
            get {
                return this.id_pozzamowieniadachyField;
            }
            set {
                this.id_pozzamowieniadachyField = value;
            }
        }
        
        /// <remarks/>
        public int Id_zamowieniadachy {
            get {
                return this.id_zamowieniadachyField;
            }
            set {
                this.id_zamowieniadachyField = value;
            }
        }
        
        /// <remarks/>
        public string Symbol_def {
            get {
                return this.symbol_defField;
            }
            set {
                this.symbol_defField = value;
            }
        }
        
        /// <remarks/>
        public string Nazwa {
            get {
                return this.nazwaField;
            }
            set {
                this.nazwaField = value;
            }
        }
        
        /// <remarks/>
        public decimal Ilosc {
            get {
                return this.iloscField;
            }
            set {
                this.iloscField = value;
            }
        }
        
        /// <remarks/>
        public int Rozmiarx {
            get {
                return this.rozmiarxField;
            }
            set {
                this.rozmiarxField = value;
            }
        }
        
        /// <remarks/>
        public int Rozmiary {
            get {
                return this.rozmiaryField;
            }
            set {
                this.rozmiaryField = value;
            }
        }
        
        /// <remarks/>
        public int Rozmiarz {
            get {
                return this.rozmiarzField;
            }
            set {
                this.rozmiarzField = value;
            }
        }
        
        /// <remarks/>
        public string Cechy {
            get {
                return this.cechyField;
            }
            set {
                this.cechyField = value;
            }
        }
        
        /// <remarks/>
        public RSDPurchaseOrderPropertiesClass[] DetailsList {
            get {
                return this.detailsListField;
            }
            set {
                this.detailsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RSDPurchaseOrderPropertiesClass {
        
        private int id_pozzamowieniadachyField;
        
        private int id_zamowieniadachyField;
        
        private string symbolDefField;
        
        private string kodcechyField;
        
        private int numercechyField;
        
        private string symbolobcyField;
        
        /// <remarks/>
        public int Id_pozzamowieniadachy {
            get {
                return this.id_pozzamowieniadachyField;
            }
            set {
                this.id_pozzamowieniadachyField = value;
            }
        }
        
        /// <remarks/>
        public int Id_zamowieniadachy {
            get {
                return this.id_zamowieniadachyField;
            }
            set {
                this.id_zamowieniadachyField = value;
            }
        }
        
        /// <remarks/>
        public string SymbolDef {
            get {
                return this.symbolDefField;
            }
            set {
                this.symbolDefField = value;
            }
        }
        
        /// <remarks/>
        public string Kodcechy {
            get {
                return this.kodcechyField;
            }
            set {
                this.kodcechyField = value;
            }
        }
        
        /// <remarks/>
        public int Numercechy {
            get {
                return this.numercechyField;
            }
            set {
                this.numercechyField = value;
            }
        }
        
        /// <remarks/>
        public string Symbolobcy {
            get {
                return this.symbolobcyField;
            }
            set {
                this.symbolobcyField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPurchaseOrderStatusCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Filled in response order: slot 0 is the ResultMessage, slot 1 the StoreOrderResult out
        /// value.
        /// </summary>
        private object[] results;
        
        internal GetPurchaseOrderStatusCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ResultMessage Result {
            get {
                // Throws instead of returning when the call failed or was cancelled, so a failed
                // result never reaches the cast below.
                this.RaiseExceptionIfNecessary();
                return ((ResultMessage)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public StoreOrderResult storeOrderResult {
            get {
                this.RaiseExceptionIfNecessary();
                // The same error check runs first here, so reading either property alone is enough
                // to surface a failure.
                return ((StoreOrderResult)(this.results[1]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendPurchaseOrderCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Same layout as the status call: slot 0 holds the ResultMessage, slot 1 the
        /// StoreOrderResult.
        /// </summary>
        private object[] results;
        
        internal SendPurchaseOrderCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ResultMessage Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResultMessage)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public StoreOrderResult storeOrderResult {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StoreOrderResult)(this.results[1]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPacketDataCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Slot 0 holds the ResultMessage and slot 1 the PacketData; both properties cast without a
        /// type check.
        /// </summary>
        private object[] results;
        
        internal GetPacketDataCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ResultMessage Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ResultMessage)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public PacketData data {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PacketData)(this.results[1]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HelloWorldCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HelloWorldCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
