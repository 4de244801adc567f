namespace scmInvoker.SOLRELOR {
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
}
