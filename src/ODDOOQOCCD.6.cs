/*
 * Holds shared static state (integer counters, a flag, strings and a terrain list), which the
 * static constructor sets to known starting values.
 */
namespace EasyRoads3D
{
    using System.Collections;
    public class ODDOOQOCCD
    {
        public static int OCQOOQDOOD;
        public static int OQDQCDDQQQ;
        public static int OODQOCDCQQ0;
        public static string erInit;
        public static int OQCCQCQDQO;
        public static int ODQQOOOCCD;
        public static bool er3;
        public static int OCQDQDQQOQ;
        public static int OQQOQDDCQO;
        public static string OQCDOODDQQ;
        public static int OOOODOODOC;
        public static string sobj;
        public static int OODQOCDCQQ;
        public static int OODDQCQCDC;
        public static string ed;
        /// <summary>
        /// This is a non-generic ArrayList, so items come back as object and must be cast when
        /// read.
        /// </summary>
        public static ArrayList terrainList;
        public static string wwwtest;

        /// <summary>
        /// Runs at most once per application domain, before the class is first used. After that,
        /// values persist until code assigns them. The strings start empty, not null, and er3
        /// starts true.
        /// </summary>
        static ODDOOQOCCD()
        {
            OCQOOQDOOD = 0;
            OQDQCDDQQQ = 0;
            OODQOCDCQQ0 = 0;
            erInit = "";
            OQCCQCQDQO = 0;
            ODQQOOOCCD = 0;
            er3 = true;
            OCQDQDQQOQ = 0;
            OQQOQDDCQO = 0;
            OQCDOODDQQ = "";
            OOOODOODOC = 0;
            sobj = "";
            OODQOCDCQQ = 0;
            OODDQCQCDC = 0;
            ed = "";
            terrainList = new ArrayList();
            wwwtest = "";
        }

    }
}
