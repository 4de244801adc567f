// Stand-in for the supplier's web service rsd_ifc (SOAP 1.1, document/literal, wrapped), so that
// scmInvoker can be tried and tested on one machine. It is not the supplier's service: it serves
// the product catalogue of catalogue.xml, and keeps the orders it receives in an XML file that a
// person can edit to move an order on (Status, ShipmentDate, ShipmentDescription).
// Start: mono rsd_ifc.exe <prefix, e.g. http://localhost:8731/> <login> <password> <catalogue.xml> <orders.xml>
namespace rsd_ifc_stub
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using scmInvoker.SOLRELOR;

    public class ZamowienieDostawcy
    {
        public int OrderId;
        public string Sup_PONumber;
        public int Status;
        public DateTime SendDate;
        public DateTime ShipmentDate;
        public string ShipmentDescription;
        public RSDPurchaseOrderHeaderClass PurchaseOrder;
    }

    public static class Program
    {
        const string Ns = "http://tempuri.org/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        // The one account that the stand-in serves.
        const int UserID = 1;

        static string login;
        static string password;
        static string catalogueFile;
        static string ordersFile;
        static XmlSerializer ordersSerializer = new XmlSerializer(typeof(List<ZamowienieDostawcy>), new XmlRootAttribute("orders"));

        static void Main(string[] args)
        {
            login = args[1];
            password = args[2];
            catalogueFile = args[3];
            ordersFile = args[4];

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("rsd_ifc stand-in at " + args[0]);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static XmlSerializer MembersSerializer(string element, params object[] members)
        {
            XmlReflectionMember[] list = new XmlReflectionMember[members.Length / 2];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new XmlReflectionMember();
                list[i].MemberName = (string)members[2 * i];
                list[i].MemberType = (Type)members[2 * i + 1];
            }
            XmlMembersMapping mapping = new XmlReflectionImporter().ImportMembersMapping(element, Ns, list, true);
            return XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
        }

        static void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlElement call = (XmlElement)request.GetElementsByTagName("Body", SoapNs)[0].FirstChild;
            string operation = call.LocalName;

            object[] parameters = (object[])MembersSerializer(operation, "version", typeof(int), "login", typeof(string),
                "password", typeof(string), "instanceID", typeof(int), "PurchaseOrder", typeof(RSDPurchaseOrderHeaderClass))
                .Deserialize(new XmlNodeReader(call));

            object[] results;
            XmlSerializer responseSerializer;
            if (operation == "HelloWorld")
            {
                results = new object[] { "Hello World" };
                responseSerializer = MembersSerializer("HelloWorldResponse", "HelloWorldResult", typeof(string));
            }
            else if (operation == "GetPacketData")
            {
                results = GetPacketData(parameters);
                responseSerializer = MembersSerializer("GetPacketDataResponse", "GetPacketDataResult", typeof(ResultMessage), "data", typeof(PacketData));
            }
            else
            {
                results = operation == "SendPurchaseOrder" ? SendPurchaseOrder(parameters) : GetPurchaseOrderStatus(parameters);
                responseSerializer = MembersSerializer(operation + "Response", operation + "Result", typeof(ResultMessage), "storeOrderResult", typeof(StoreOrderResult));
            }

            context.Response.ContentType = "text/xml; charset=utf-8";
            XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            writer.WriteStartElement("soap", "Envelope", SoapNs);
            writer.WriteStartElement("soap", "Body", SoapNs);
            responseSerializer.Serialize(writer, results);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Flush();
        }

        static ResultMessage Message(int errorCode, string errorMessage)
        {
            ResultMessage message = new ResultMessage();
            message.ErrorCode = errorCode;
            message.ErrorMessage = errorMessage;
            return message;
        }

        static bool LoggedIn(object[] parameters)
        {
            return (string)parameters[1] == login && (string)parameters[2] == password;
        }

        static object[] GetPacketData(object[] parameters)
        {
            if (!LoggedIn(parameters))
            {
                return new object[] { Message(1, "Wrong login or password"), null };
            }

            using (StreamReader reader = new StreamReader(catalogueFile))
            {
                return new object[] { Message(0, null), new XmlSerializer(typeof(PacketData), Ns).Deserialize(reader) };
            }
        }

        static List<ZamowienieDostawcy> LoadOrders()
        {
            if (!File.Exists(ordersFile))
            {
                return new List<ZamowienieDostawcy>();
            }

            using (StreamReader reader = new StreamReader(ordersFile))
            {
                return (List<ZamowienieDostawcy>)ordersSerializer.Deserialize(reader);
            }
        }

        static StoreOrderResult Result(ZamowienieDostawcy order, int orderId)
        {
            StoreOrderResult result = new StoreOrderResult();
            result.OrderId = orderId;
            result.UserID = UserID;
            result.UserName = login;
            result.SendDate = order.SendDate;
            result.ShipmentDate = order.ShipmentDate;
            result.ShipmentDescription = order.ShipmentDescription;
            result.Sup_PONumber = order.Sup_PONumber;
            return result;
        }

        static object[] SendPurchaseOrder(object[] parameters)
        {
            RSDPurchaseOrderHeaderClass purchaseOrder = (RSDPurchaseOrderHeaderClass)parameters[4];
            if (!LoggedIn(parameters))
            {
                return new object[] { Message(1, "Wrong login or password"), new StoreOrderResult() };
            }
            if (purchaseOrder.DetailsList == null || purchaseOrder.DetailsList.Length == 0)
            {
                return new object[] { Message(2, "The order has no lines"), new StoreOrderResult() };
            }

            List<ZamowienieDostawcy> orders = LoadOrders();
            ZamowienieDostawcy order = new ZamowienieDostawcy();
            order.OrderId = orders.Count == 0 ? 1 : orders.Max(o => o.OrderId) + 1;
            order.Sup_PONumber = string.Format("PO/{0}/{1}", order.OrderId, DateTime.Now.Year);
            order.Status = 2;
            order.SendDate = DateTime.Now;
            order.PurchaseOrder = purchaseOrder;
            orders.RemoveAll(o => o.PurchaseOrder.Unique_id == purchaseOrder.Unique_id);
            orders.Add(order);

            using (StreamWriter writer = new StreamWriter(ordersFile))
            {
                ordersSerializer.Serialize(writer, orders);
            }

            return new object[] { Message(0, null), Result(order, order.OrderId) };
        }

        static object[] GetPurchaseOrderStatus(object[] parameters)
        {
            RSDPurchaseOrderHeaderClass purchaseOrder = (RSDPurchaseOrderHeaderClass)parameters[4];
            if (!LoggedIn(parameters))
            {
                return new object[] { Message(1, "Wrong login or password"), new StoreOrderResult() };
            }

            ZamowienieDostawcy order = LoadOrders().Find(o => o.PurchaseOrder.Unique_id == purchaseOrder.Unique_id);
            if (order == null)
            {
                return new object[] { Message(3, "Unknown order " + purchaseOrder.Unique_id), new StoreOrderResult() };
            }

            return new object[] { Message(0, null), Result(order, order.Status) };
        }
    }
}
