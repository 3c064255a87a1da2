using System;
using System.IO;

namespace SelvaZa
{
    /// <summary>
    /// The program's settings, read from the settings file (SelvaZa.ini beside the program): one
    /// key=value a line, # starts a comment. Switches are ints, 1 meaning on.
    /// </summary>
    public static class ProgSettings
    {
        /// <summary>
        /// Npgsql connection string of the PostgreSQL database.
        /// </summary>
        public static string connection = string.Empty;

        /// <summary>
        /// Current company; every company's records are scoped by it.
        /// </summary>
        public static int compid;

        /// <summary>
        /// 1 adds the other invoices to a customer's balance.
        /// </summary>
        public static int otherinvrep;

        public static int UseIPPrinting;

        private static int convertdctemplates;
        private static int useposprinting;
        private static int usethermalprinting;

        public static int ConvertDCTemplates()
        {
            return convertdctemplates;
        }

        public static int UsePOSPrinting()
        {
            return useposprinting;
        }

        public static int UseThermalPrinting()
        {
            return usethermalprinting;
        }

        public static void Load(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (line.TrimStart().StartsWith("#") || eq < 0)
                    continue;
                string value = line.Substring(eq + 1).Trim();
                switch (line.Substring(0, eq).Trim().ToLower())
                {
                    case "connection": connection = value; break;
                    case "compid": compid = Convert.ToInt32(value); break;
                    case "otherinvrep": otherinvrep = Convert.ToInt32(value); break;
                    case "useipprinting": UseIPPrinting = Convert.ToInt32(value); break;
                    case "convertdctemplates": convertdctemplates = Convert.ToInt32(value); break;
                    case "useposprinting": useposprinting = Convert.ToInt32(value); break;
                    case "usethermalprinting": usethermalprinting = Convert.ToInt32(value); break;
                }
            }
        }
    }
}
