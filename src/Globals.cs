/*
 * Holds process-wide shared state as static fields: connection, window and queue settings read
 * from the application settings, a tray icon, integer counters, and string slots for queue names,
 * amounts, metrics and light thresholds that other code sets and reads. The broker address is
 * built here from the configured host and port.
 */
using System.Drawing;

namespace QUAMEFEN
{
    public static class globals
    {
        //configuratiebestand
        public static string adres = Properties.Settings.Default.serveradres;
        public static string poort = Properties.Settings.Default.serverpoort;
        public static string queue = Properties.Settings.Default.serverqueue;
        public static Size windowSize = Properties.Settings.Default.popup;
        public static Size queueSize = Properties.Settings.Default.queuesize;
        //systeem variabelen
        public static System.Windows.Forms.NotifyIcon notifyIcon;
        public static int anr; 
        public static int taw = 0; 
        public static int gwt = 0; 
        public static int awt = 0; 
        public static int rtaw = 0; 
        public static int otaw = 0; 
        public static int rawt = 0; 
        public static int oawt = 0; 

        //queue settings
        public static string queue_q1_name;
        public static string queue_q2_name;
        public static string queue_q3_name;
        public static string queue_q4_name;
        public static string queue_q5_name;
        public static string queue_q6_name;
        public static string queue_q1_amount;
        public static string queue_q2_amount;
        public static string queue_q3_amount;
        public static string queue_q4_amount;
        public static string queue_q5_amount;
        public static string queue_q6_amount;

        //metrics
        public static string ActueelNummer;
        public static string AantalWachtenden;
        public static string GemiddeldeWachttijd;
        public static string ActueleWachttijd;

        //queue settings
        public static string RedLightOnTAW;
        public static string OrangeLightOnTAW;

        public static string RedLightOnAWT;
        public static string OrangeLightOnAWT;


        //communicatie
        public static string BROKER = "stomp:failover:tcp://" + globals.adres + ":" + globals.poort;
        public static string TOPIC_NAME = Properties.Settings.Default.servertopic;
        public static string CLIENT_ID = Properties.Settings.Default.clientid;
        public static string CONSUMER_ID = Properties.Settings.Default.consumerid;

    }
}
