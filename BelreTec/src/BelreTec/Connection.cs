/*
 * Wraps one communication object whose interface type and parameter are chosen at construction.
 * The constructor creates the object and passes the requested type with the joined parameter parts
 * to initComType, which copies both onto the object when the type is recognised.
 */
using System;

namespace BelreTec
{
    class Connection
    {
        private RAINBOWCOMHANDLERLib.RainbowCommunication oCom;
        private int targetType;
        private string interfaceType;
        private string interfaceParameter;
        //Globalni nastaveni pro propojeni (pridat do configu?)
        private string USB_Parameter = "POL687_07806F";
        private string TCP_Parameter = "POL687_07806F";
        private string UDP_Parameter = "5252,E51W01YD,0";
        private string KNX_Parameter = "00FF,1005";
        private string KIP_Parameter = "00FF,1001";
        private string MDM_Name = "Intel V92 External Modem";
        private string MDM_Number = "1";
        private string COM_Interface = "01";
        private string COM_Parameter = "57600,8,1,N,1";
        /// <summary>
        /// Init object Connection.
        /// </summary>
        /// <param name="comType"></param>
        /// <param name="interfaceParam1">Parametr prvniho rozhrani</param>
        /// <param name="interfaceParam2">Parametr druheho rozhrani</param>
        public Connection(string comType, string interfaceParam1, string interfaceParam2 = "", string interfaceParamRest = "")
        {
            //inicializace rainbow.comlink
            oCom = new RAINBOWCOMHANDLERLib.RainbowCommunication();
            // oCom is created first because initComType writes to it. The parameter parts are
            // joined with no separator, so ("TCP", "host,", "4242") gives "host,4242"; callers
            // must include any commas themselves.
            initComType(comType, interfaceParam1 + interfaceParam2 + interfaceParamRest);
        }
        /// <summary>
        /// Sets the interface type and parameter for a known communication type.
        /// </summary>
        /// <param name="comType"></param>
        /// <param name="interfaceParameter"></param>
        private void initComType(string comType, string interfaceParameter)
        {
            // The match is exact and case-sensitive; any other value, such as "usb" or "COM",
            // reaches default, which only prints a message and leaves InterfaceType and
            // InterfaceParameter as the new object had them.
            switch (comType)
            {
                case "USB":
                    oCom.InterfaceType = comType;
                    oCom.InterfaceParameter = interfaceParameter;
                    break;
                case "TCP":
                    oCom.InterfaceType = comType;
                    oCom.InterfaceParameter = interfaceParameter;
                    break;
                case "KNX":
                    oCom.InterfaceType = comType;
                    oCom.InterfaceParameter = interfaceParameter;
                    break;
                case "KIP":
                    oCom.InterfaceType = comType;
                    oCom.InterfaceParameter = interfaceParameter;
                    break;
                case "UDP":
                    oCom.InterfaceType = comType;
                    oCom.InterfaceParameter = interfaceParameter;
                    break;
                default:
                    Console.WriteLine("Default case");
                    break;
            }
        }
    }
}
