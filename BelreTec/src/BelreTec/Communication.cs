/*
 * Drives a controller through COM communication objects from the console: it lists attached USB
 * devices, opens USB or TCP links, binds an object handler to a link and walks the controller's
 * object tree. The usual path is CreateUSBCOM or CreateIPCOM to configure a link, then
 * ConnectObjectHandler to attach a handler and connect. readRootObject then gives the root node id
 * that readObjects, readObjectsNode and SerializeRootNode start their tree reads from. The only
 * shared state is the devices array filled by ReadDevicesUSB, while ReceiveData and ReadDevicesIP
 * are self-contained send and status exchanges that pause for key presses.
 */
using System;
using System.Collections.Generic;

namespace BelreTec
{
    public class Communication
    {
        //Globalni nastaveni
        string[] devices;
        /******
         * Init object
         ******/
        public Communication()
        {

        }
        /*****
        * Prijem dat.
        * G36 instalace, 
        *****/
        public void ReceiveData()
        {
            // Runs one exchange with the first listed USB device: list ids, start, send a fixed
            // frame and read the reply, then stop, printing the status after each phase. Any
            // exception is printed and the method waits for a key instead of rethrowing.
            try
            {
                //inicializace rainbow.comlink
                ZaltaVio.RainbowUSB oUSB = new ZaltaVio.RainbowUSB();
                // Ids come back as one string joined by the separator passed here, so the Split
                // below must use the same character. An empty string still splits into one empty
                // element, so devices[0] is then an empty id rather than an out-of-range index.
                string sUSBDev = ((ZaltaVio.IRainbowUsbConfiguration)oUSB).QueryDeviceIds(";");
                //ziskani devices
                string[] devices = sUSBDev.Split(';');
                //testovaci vypiseme informace o dostupnych ridicich
                Console.WriteLine("Prave je pripojen: " + sUSBDev);
                // Blocks until a key is pressed, so this method needs an interactive console.
                Console.ReadKey();
                //nastavime prvni ridic 
                oUSB.InterfaceParameter = devices[0];
                // InterfaceParameter is assigned before Start, so Start works on the chosen
                // device.
                oUSB.Start();
                //schema co chceme zaslat. (Read value)
                object sendData = "0e 00 04 00 80 60 81 00 17 00 00 00 00 00";
                //testovaci vypiseme Outstatus.
                int outStatus = oUSB.GetStatus();
                Console.WriteLine("Status po zapnuti :" + outStatus);

                // The frame is held in an object variable because SendRecv takes it by ref; 3000
                // is passed as the wait value for the reply.
                string sData = ((ZaltaVio.IRainbowUsbConfiguration)oUSB).SendRecv("Tester", ref sendData, 3000);
                Console.WriteLine("SendRecv - received data :" + sData);
                outStatus = oUSB.GetStatus();
                Console.WriteLine("Status po zapnuti :" + outStatus);
                // Stop runs only on the success path; an exception earlier skips it and goes
                // straight to the catch.
                oUSB.Stop();
                outStatus = oUSB.GetStatus();
                Console.WriteLine("Status po vypnuti :" + outStatus);
                Console.ReadKey();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                Console.ReadKey();
            }
        }
        public string[] ReadDevicesUSB()
        {
            // Stores the queried ids in the devices field and also returns them. If anything
            // throws, the exception is printed, a key is awaited, and the previous field value is
            // returned, which is null if no earlier call succeeded.
            try //Try->catch pro chyceni errorů.
            {
                //inicializace RainbowUSB
                ZaltaVio.RainbowUSB usbListOfDevices = new ZaltaVio.RainbowUSB();
                string sUSBDev = ((ZaltaVio.IRainbowUsbConfiguration)usbListOfDevices).QueryDeviceIds(";");
                // An empty id string splits into a one-element array holding an empty string, so
                // the count printed by PrintDevicesUSB is then 1, not 0.
                devices = sUSBDev.Split(';');
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                Console.ReadKey();
            }
            return devices;
        }
        /// <summary>
        /// Prints the count and each id with its index, then waits for a key. A null array throws
        /// at GetLength; for a one-dimensional array GetLength(0) equals Length.
        /// </summary>
        public void PrintDevicesUSB(string[] devices)
        {
            //Vypsani devices      
            int iNumOfUSBDevices = devices.GetLength(0);

            Console.WriteLine("Number of USB devices :" + iNumOfUSBDevices);
            if (iNumOfUSBDevices > 0)
            {
                for (int i = 0; i < iNumOfUSBDevices; i++)
                {
                    Console.WriteLine("Device " + i + " :" + devices[i]);
                }
            }
            Console.ReadKey();
        }
        /******
        * Vytvoreni communikace pomoci USB
        * ClimatixName je reference na ridic - Vyctena z issue. 
        ******/
        public RAINBOWCOMHANDLERLib.RainbowCommunication CreateUSBCOM(string ClimatixUSBName)
        {
            //inicializace X_Open
            RAINBOWCOMHANDLERLib.RainbowCommunication oCom = new RAINBOWCOMHANDLERLib.RainbowCommunication();
            // Only configures the link; no connection is opened here, as ConnectObjectHandler
            // calls Connect later.
            oCom.TargetType = 0;
            oCom.InterfaceType = "USB";
            //Ze ziskaneho Issue
            oCom.InterfaceParameter = ClimatixUSBName;
            return oCom;
        }
        /******
        * Vytvoreni communikace pomoci IP adresy
        ******/
        public RAINBOWCOMHANDLERLib.RainbowCommunication CreateIPCOM(string ClimatixIPAddress, string port = "4242")
        {
            //inicializace X_Open
            RAINBOWCOMHANDLERLib.RainbowCommunication oCom = new RAINBOWCOMHANDLERLib.RainbowCommunication();
            oCom.TargetType = 0;
            oCom.InterfaceType = "TCP";
            // The parameter is address and port joined by a comma; with the default port, an
            // address A yields "A,4242".
            oCom.InterfaceParameter = ClimatixIPAddress + "," + port;
            return oCom;
        }
        /******
        * Prirazeni komunikacni vrstvy object handleru a pripojeni
        ******/
        public RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler ConnectObjectHandler(RAINBOWCOMHANDLERLib.RainbowCommunication oCom)
        {
            // The handler is bound to the link with SetInterface before Connect(false) is called
            // on the link, and the returned handler is what all tree-reading methods in this class
            // take.
            RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH = new RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler();
            oOBH.SetInterface(oCom);
            oCom.Connect(false);
            return oOBH;
        }

        /****************
         * Pouzito pri pokusu vytvorit funkci ktera bude cist hodnoty pri zmene
         *
         * 
         *****************/
        private void OCOV_Update1(string s, Object ObjInstDataCOV)
        {
            // Expects ObjInstDataCOV to implement both IEnumerable and the instance data
            // collection interface: the direct cast throws InvalidCastException otherwise, and the
            // as cast yields null so the List access throws NullReferenceException. GetValue(0, 2)
            // needs List to be at least two-dimensional with index 2 in range on its second
            // dimension.
            Console.WriteLine("Hura" + s);
            Console.WriteLine("Hura" + ObjInstDataCOV);
            //VB a jeho modus operandi nerozumi co je obsazeno jako datovy typ objektoveho instanciniho kolektivu.Tak si timto odpovi muzeme zjistit datovy typ.
            ObjInstDataCOV.GetType();

            //Prevedeme datovi predem na instancni kolektiv. Nahodile objekty tak muzeme prochazet
            System.Collections.IEnumerable myEnumerable = (System.Collections.IEnumerable)ObjInstDataCOV;
            //Ziskame tridu z instancniho kolektivu aby jsme se dostali k jednotlivym instancim.
            RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection oInstDataColl = ObjInstDataCOV as RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection;
            //Z tridy vezmeme list.
            Array ar = oInstDataColl.List;
            //Vezmeme si pocet instanci z dane tridy
            int iInstDataCount = oInstDataColl.Count;
            //Vytvorime si objekt pro ulozeni prvni instance. omezujeme si hledani.
            Object oInstDataCOV = ar.GetValue(0, 2);
            foreach (Object inst in ar)
            {
            }
            foreach (Object item in myEnumerable)
            {
            }
        }
        /// <summary>
        /// Returns a pair whose Key is the root name and Value the root node id; callers cast Value
        /// to String, so a node id that is not a string throws there.
        /// </summary>
        public KeyValuePair<Object, Object> readRootObject(RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH)
        {
            Object sRootNode;
            Object sRootName;

            sRootNode = "";
            sRootName = "";
            // Each optional COM argument is passed by ref, so each needs its own variable holding
            // Type.Missing.
            object missing1 = Type.Missing;
            object missing2 = Type.Missing;
            object missing3 = Type.Missing;
            ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetRootObject(ref sRootNode, ref sRootName, ref missing1, ref missing2, ref missing3);

            Console.WriteLine("NAME : " + sRootName);
            Console.WriteLine("NODE : " + sRootNode);
            return new KeyValuePair<object, object>(sRootName, sRootNode);
        }
        /****************************
         * Jednoducha forma pro vypsani stromu, pro lepsi nahled viz. Funkce GetTreeAsList()
         *****************************/
        public void readObjects(RAINBOWCOMHANDLERLib.RainbowCommunication oCom, RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH)
        {
            // Collects the whole tree depth-first from the root id and prints each node as
            // hierarchy name and id. The lists are filled in parallel, so index i refers to the
            // same node in each.
            Console.WriteLine("Vytvarim strom");
            List<string> ListOfTreeNodes = new List<string>();
            List<string> ListOfTreeNodesNames = new List<string>();
            List<string> ListOfHierarchyNames = new List<string>();
            List<string> ListOfObjectID = new List<string>();
            KeyValuePair<object, object> KVPair = readRootObject(oOBH);
            //Rekurzivni cteni objektu.
            getTreeAsList(oOBH, (String)KVPair.Value, ListOfTreeNodes, ListOfTreeNodesNames, ListOfHierarchyNames, ListOfObjectID);

            Console.WriteLine("Vypisuji vytvoreny strom");
            for (int i = 0; i < ListOfTreeNodes.Count; i++)
            {
                Console.WriteLine(ListOfHierarchyNames[i] + " : " + ListOfTreeNodes[i]);
            }
        }
        /// <summary>
        /// Recursive function.
        /// </summary>
        /// <param name="oOBH"></param>
        /// <param name="Node"></param>
        /// <param name="ListOfTreeNodes"></param>
        /// <param name="ListOfTreeNodesNames"></param>
        /// <param name="ListOfHierarchyNames"></param>
        /// <param name="ListOfObjectID"></param>
        private static void getTreeAsList(
                                             RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH,
                                             string Node,
                                             List<string> ListOfTreeNodes,
                                             List<string> ListOfTreeNodesNames,
                                             List<string> ListOfHierarchyNames,
                                             List<string> ListOfObjectID)
        {
            // Pre-order traversal: a node is appended to all four lists before its children, so
            // the lists stay index-aligned and the id goes into both ListOfTreeNodes and
            // ListOfObjectID. Example: root R with children A (which has child A1) and B yields R,
            // A, A1, B.
            ListOfTreeNodes.Add(Node);
            object missing = Type.Missing;
            ListOfTreeNodesNames.Add(((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetText(Node, 269, -1, ref missing));
            // missing is reset before each call because it is passed by ref and the call may write
            // back into it.
            missing = Type.Missing;
            ListOfHierarchyNames.Add(((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetHierarchyName(Node, -1, -1, @"/", true, ref missing));
            ListOfObjectID.Add(Node);
            missing = Type.Missing;
            Array myChildObjects = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetChildObjects(Node, ref missing);
            // A null child array ends the recursion at a leaf, and recursion depth equals tree
            // depth. foreach casts each element to string, so an entry of another type throws
            // InvalidCastException.
            if (myChildObjects != null)
            {
                foreach (string s in myChildObjects)
                {
                    Console.WriteLine("    ---------------------------------------------------------");
                    getTreeAsList(oOBH, s, ListOfTreeNodes, ListOfTreeNodesNames, ListOfHierarchyNames, ListOfObjectID);
                }
            }
        }
        private static void getTreeAsNodeList(
                                           RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH,
                                            Node node,
                                             List<Node> treeNodes)
        {
            // Fills Name and HierarchyName of a node whose ObjectID is already set, adds it to the
            // flat list, then recurses. treeNodes ends up in the same pre-order as getTreeAsList,
            // while the Children links form the nested tree.
            object missing = Type.Missing;
            node.Name = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetText(node.ObjectID, 269, -1, ref missing);
            missing = Type.Missing;
            node.HierarchyName = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetHierarchyName(node.ObjectID, -1, -1, @"/", true, ref missing);
            treeNodes.Add(node);
            missing = Type.Missing;
            Array myChildObjects = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetChildObjects(node.ObjectID, ref missing);
            if (myChildObjects != null)
            {
                List<Node> childList = new List<Node>();
                foreach (string s in myChildObjects)
                {
                    Node child = new Node();
                    child.ObjectID = s;
                    childList.Add(child);
                    getTreeAsNodeList(oOBH, child, treeNodes);
                }
                // Children is assigned only after all descendants are read; for a leaf it is left
                // as it was.
                node.Children = childList;
            }
        }
        public void SerializeRootNode(RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH, string myDocPath = @"C:\Users\USER\Documents", string textFileName = @"\ScopeTree.xml")
        {
            // Builds the root and only its direct children, each with Name and HierarchyName but
            // no Children of its own, then hands the root to Node.serializeRootNode with the given
            // folder and file name.
            Console.WriteLine("Vytvarim strom");
            List<Node> treeNodes = new List<Node>();
            KeyValuePair<object, object> KVPair = readRootObject(oOBH);
            //Rekurzivni cteni objektu.
            Node root = new Node();
            root.ObjectID = (String)KVPair.Value;
            object missing = Type.Missing;
            root.Name = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetText(root.ObjectID, 269, -1, ref missing);
            missing = Type.Missing;
            root.HierarchyName = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetHierarchyName(root.ObjectID, -1, -1, @"/", true, ref missing);
            missing = Type.Missing;
            Array myChildObjects = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetChildObjects(root.ObjectID, ref missing);
            if (myChildObjects != null)
            {
                List<Node> childList = new List<Node>();
                foreach (string s in myChildObjects)
                {
                    Node child = new Node();
                    child.ObjectID = s;
                    missing = Type.Missing;
                    child.HierarchyName = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetHierarchyName(child.ObjectID, -1, -1, @"/", true, ref missing);
                    missing = Type.Missing;
                    child.Name = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5)oOBH).GetText(child.ObjectID, 269, -1, ref missing);
                    childList.Add(child);
                }
                root.Children = childList;
            }
            Node.serializeRootNode(root, myDocPath, textFileName);
        }
        /// <summary>
        /// Reads the whole object tree and serializes it as XML.
        /// </summary>
        /// <param name="oCom"></param>
        /// <param name="oOBH"></param>
        /// <param name="streamFile"></param>
        public void readObjectsNode(RAINBOWCOMHANDLERLib.RainbowCommunication oCom, RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH, bool streamFile = false)
        {
            // Reads the full tree from the root through getTreeAsNodeList, then writes the root
            // node, whose Children hold all levels, with Node.SerializeXmlTree to a fixed folder
            // and file name.
            Console.WriteLine("Vytvarim strom");
            List<Node> treeNodes = new List<Node>();
            Node node = new Node();
            KeyValuePair<object, object> KVPair = readRootObject(oOBH);
            node.ObjectID = (String)KVPair.Value;
            //Rekurzivni cteni objektu.
            getTreeAsNodeList(oOBH, node, treeNodes);
            Node.SerializeXmlTree(node, @"C:\Users\USER\Documents", @"\ScopeTree.xml");
        }
        /// <summary>
        /// Nesouvisejici test hodnot.
        /// </summary>
        public void ReadDevicesIP()
        {
            // Opens a TCP client to a fixed endpoint, prints the status before and after Start,
            // sends a fixed frame without waiting for a reply, then stops. Exceptions are printed
            // without a key wait, unlike the other methods here.
            try //Try->catch pro chyceni errorů.
            {
                //inicializace RainbowIPClient          
                RAINBOWIPCOMSRVLib.RainbowTCPClient usbListOfDevices = new RAINBOWIPCOMSRVLib.RainbowTCPClient();
                // The parameter is address and port joined by a comma, the same shape CreateIPCOM
                // builds.
                usbListOfDevices.InterfaceParameter = "203.0.113.10,62046";
                //testovaci vypiseme Outstatus.
                int outStatus = usbListOfDevices.GetStatus();
                Console.WriteLine("Status pred zapnuti :" + outStatus);
                Console.ReadKey();
                usbListOfDevices.Start();
                outStatus = usbListOfDevices.GetStatus();
                Console.WriteLine("Status po zapnuti :" + outStatus);
                Console.ReadKey();
                usbListOfDevices.Send("Tester", "0e 00 04 00 80 60 81 00 17 00 00 00 00 00");
                outStatus = usbListOfDevices.GetStatus();
                Console.WriteLine("Status po zapnuti :" + outStatus);
                usbListOfDevices.Stop();
                outStatus = usbListOfDevices.GetStatus();
                Console.WriteLine("Status po vypnuti :" + outStatus);
                Console.ReadKey();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
    }
}
