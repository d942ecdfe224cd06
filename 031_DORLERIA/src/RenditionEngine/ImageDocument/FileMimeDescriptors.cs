/*
 * Builds one process-wide lookup table from integer codes to MIME-type strings. The constructor
 * fills it once, and callers reach it through SingletonInstance. The first read of
 * SingletonInstance creates the table under a lock, and every later read returns the same object
 * without locking. A lookup with a boxed int key returns a string, the empty string, or null when
 * the code has no entry.
 */
using System.Collections;

namespace DORLERIA.RenditionEngine.ImageDocument
{
	/// <summary>
	/// This class inherits Hashtable rather than wrapping it, so the public Add, Remove and indexer
	/// setter stay open to callers. Any change made through them is seen by every other user of
	/// SingletonInstance.
	/// </summary>
	public class FileMimeDescriptors : Hashtable
	{
		/// <summary>
		/// Marked volatile so that a thread which sees a non-null reference in the unlocked check
		/// also sees the fully filled table, not a partly built one.
		/// </summary>
		protected static volatile FileMimeDescriptors singletonInstance = null;
		/// <summary>
		/// Taken only on the creation path; reads of the finished table never lock.
		/// </summary>
		protected static object threadSync = new object();

		/// <summary>
		/// Uses double-checked creation. The outer test skips the lock once the instance exists.
		/// The inner test stops a thread that waited on the lock from building a second table after
		/// the first thread finished.
		/// </summary>
		public static FileMimeDescriptors SingletonInstance
		{
			get
			{
				if (singletonInstance == null)
				{
					lock(threadSync)
					{
						if (singletonInstance == null)
						{
							singletonInstance = new FileMimeDescriptors();
						}
					}
				}

				return singletonInstance;
			}
		}

		/// <summary>
		/// The starting capacity of 1024 is above the few hundred entries added below, so filling
		/// the table never forces it to grow. Keys are added in strictly increasing order with no
		/// repeats. A repeated key would make Add throw ArgumentException out of SingletonInstance
		/// and leave singletonInstance null, so every later call would retry and fail the same way.
		/// </summary>
		protected FileMimeDescriptors() : base(1024)
		{
			// Keys are boxed ints. table[1000] finds this entry, but a long 1000 or the string
			// "1000" does not, because Hashtable matches keys with Equals. Several codes share one
			// string, so a MIME type cannot be mapped back to a single code; for example, 1000 and
			// 1001 both give application/msword.
			Add(1000, "application/msword");
			Add(1001, "application/msword");
			Add(1002, "application/wordstar5");
			Add(1003, "application/wordstar4");
			Add(1004, "application/wordstar2000");
			Add(1005, "application/wordperfect5.1");
			Add(1006, "application/multimate36");
			Add(1007, "application/multimateadv");
			Add(1008, "text/richtext");
			Add(1009, "text/plain ");
			// Not every value has type/subtype form. Bare words like this one contain no slash, so
			// code that splits a value on '/' has to allow for that.
			Add(1010, "smart");
			Add(1011, "samna");
			Add(1012, "pfswritea");
			Add(1013, "pfswriteb");
			Add(1014, "prowrite1");
			Add(1015, "prowrite2");
			Add(1016, "ibmwriting");
			Add(1017, "firstchoice");
			Add(1018, "wordmarc");
			Add(1019, "DIF");
			// Codes such as 1020 are present but hold the empty string. A caller has to treat an
			// empty result like a null one, which comes back for an absent code such as 1217.
			Add(1020, "");
			Add(1021, "");
			Add(1022, "");
			Add(1023, "application/wordperfect");
			Add(1024, "");
			Add(1025, "");
			Add(1026, "");
			Add(1027, "application/wangwps");
			Add(1028, "text/richtext");
			Add(1029, "application/msword");
			Add(1030, "application/msword");
			Add(1031, "");
			Add(1032, "");
			Add(1033, "");
			Add(1034, "");
			Add(1035, "application/wordperfect");
			Add(1036, "");
			Add(1037, "");
			Add(1038, "application/wordperfect5.1");
			Add(1039, "");
			Add(1040, "qawrite");
			Add(1041, "multimatenote");
			Add(1042, "");
			Add(1043, "pcfileletter");
			Add(1044, "manuscript1");
			Add(1045, "manuscript2");
			Add(1046, "enablewp");
			Add(1047, "winwrite");
			Add(1048, "application/vnd.ms-works");
			Add(1049, "application/vnd.ms-works");
			Add(1050, "wordstar6");
			Add(1051, "officewriter");
			Add(1052, "application/msword");
			Add(1053, "");
			Add(1054, "application/msword");
			Add(1055, "application/msword");
			Add(1056, "");
			Add(1057, "");
			Add(1058, "");
			Add(1059, "application/wordperfect");
			Add(1060, "");
			Add(1061, "");
			Add(1062, "");
			Add(1063, "");
			Add(1064, "");
			Add(1065, "application/msword");
			Add(1066, "");
			Add(1067, "");
			Add(1068, "application/vnd.ms-works");
			Add(1069, "");
			Add(1070, "");
			Add(1071, "");
			Add(1072, "");
			Add(1073, "application/msword");
			Add(1074, "");
			Add(1075, "application/wordperfect6");
			Add(1076, "application/msword");
			Add(1077, "");
			Add(1078, "");
			Add(1079, "");
			Add(1080, "application/wordperfect");
			Add(1081, "");
			Add(1082, "application/msword");
			Add(1083, "application/wordperfect");
			Add(1084, "");
			Add(1085, "");
			Add(1086, "application/msword");
			Add(1087, "application/msword");
			Add(1088, "");
			Add(1089, "");
			Add(1090, "");
			Add(1091, "");
			Add(1092, "");
			Add(1093, "application/vnd.ms-works");
			Add(1094, "");
			Add(1095, "");
			Add(1096, "");
			Add(1097, "application/wordperfect6.1");
			Add(1098, "");
			Add(1099, "application/wordperfect");
			Add(1100, "application/wordperfect");
			Add(1101, "text/html");
			Add(1102, "application/msword");
			Add(1103, "");
			Add(1104, "");
			Add(1105, "application/vnd.ms-works");
			Add(1106, "");
			Add(1107, "application/wordperfect7");
			Add(1108, "");
			Add(1109, "");
			Add(1110, "");
			Add(1111, "");
			Add(1112, "");
			Add(1113, "");
			Add(1114, "");
			Add(1115, "");
			Add(1116, "");
			Add(1117, "");
			Add(1118, "");
			Add(1119, "");
			Add(1120, "");
			Add(1121, "");
			Add(1122, "");
			Add(1123, "");
			Add(1124, "wpsplus");
			Add(1125, "macword6");
			Add(1126, "application/msword");
			Add(1127, "rainbow");
			Add(1128, "");
			Add(1129, "");
			Add(1130, "");
			Add(1131, "");
			Add(1132, "");
			Add(1133, "application/msword");
			Add(1134, "");
			Add(1135, "");
			Add(1136, "");
			Add(1137, "");
			Add(1138, "");
			Add(1139, "");
			Add(1140, "");
			Add(1141, "");
			Add(1142, "");
			Add(1143, "application/outlook-msg");
			Add(1144, "");
			Add(1145, "");
			Add(1146, "application/msword");
			Add(1147, "text/html");
			Add(1148, "text/html");
			Add(1149, "text/html");
			Add(1150, "");
			Add(1151, "");
			Add(1152, "");
			Add(1153, "");
			Add(1154, "");
			Add(1155, "");
			Add(1156, "");
			Add(1157, "");
			Add(1158, "");
			Add(1159, "");
			Add(1160, "");
			Add(1161, "");
			Add(1162, "");
			Add(1163, "");
			Add(1164, "");
			Add(1165, "starofficewriter52");
			Add(1166, "");
			Add(1167, "");
			Add(1168, "");
			Add(1169, "");
			Add(1170, "text/plain");
			Add(1171, "");
			Add(1172, "");
			Add(1173, "");
			Add(1174, "");
			Add(1175, "");
			Add(1176, "");
			Add(1177, "");
			Add(1178, "");
			Add(1179, "");
			Add(1180, "");
			Add(1181, "");
			Add(1182, "");
			Add(1183, "pageml");
			Add(1184, "ebcdic");
			Add(1185, "application/msword");
			Add(1186, "application/msword");
			Add(1187, "");
			Add(1188, "starofficewriter6");
			Add(1189, "outlook_pst");
			Add(1190, "xhtml");
			Add(1191, "application/vnd.ms-works");
			Add(1192, "");
			Add(1193, "application/news-transmission");
			Add(1194, "");
			Add(1195, "");
			Add(1196, "");
			Add(1197, "");
			Add(1198, "");
			Add(1199, "");
			Add(1200, "smartdata");
			Add(1201, "dbase3");
			Add(1202, "dbase4");
			Add(1203, "frameworkiii");
			Add(1204, "worksdata");
			Add(1205, "dataease");
			Add(1206, "paradox3");
			Add(1207, "paradox35");
			Add(1208, "qadbase");
			Add(1209, "reflex");
			Add(1210, "rbasev");
			Add(1211, "rbase5000");
			Add(1212, "rbasefile1");
			Add(1213, "rbasefile3");
			Add(1214, "");
			Add(1215, "");
			Add(1216, "application/vnd.ms-works");
			// From here on the keys are no longer contiguous: 1217 to 1219 and 1222 have no entry,
			// and the gaps widen in the ranges that follow.
			Add(1220, "application/vnd.ms-works");
			Add(1221, "application/vnd.ms-works");
			Add(1223, "application/vnd.ms-project");
			Add(1224, "application/vnd.ms-project");
			Add(1225, "application/vnd.ms-project");
			Add(1405, "application/ms-excel");
			Add(1407, "application/vnd.ms-works");
			Add(1415, "application/ms-excel");
			Add(1418, "application/vnd.ms-works");
			Add(1419, "application/ms-excel");
			Add(1424, "application/ms-excel");
			Add(1426, "application/vnd.ms-works");
			Add(1432, "application/vnd.ms-works");
			Add(1436, "application/ms-excel");
			Add(1437, "application/ms-excel");
			Add(1438, "application/ms-excel");
			Add(1439, "application/ms-excel");
			Add(1440, "application/ms-excel");
			Add(1441, "application/ms-excel");
			Add(1446, "application/ms-excel");
			Add(1448, "application/ms-excel");
			Add(1451, "application/ms-excel");
			Add(1500, "image/bmp");
			Add(1501, "image/tiff");
			Add(1503, "image/gif");
			Add(1504, "image/tiff");
			Add(1505, "image/g3fax");
			Add(1506, "image/x-pict");
			Add(1520, "image/x-cmx");
			Add(1521, "image/x-cmx");
			Add(1528, "image/cgm");
			Add(1535, "image/jpeg");
			Add(1538, "application/mspowerpoint");
			Add(1540, "application/mspowerpoint");
			Add(1543, "application/mspowerpoint");
			Add(1548, "application/mspowerpoint");
			Add(1549, "application/mspowerpoint");
			Add(1552, "image/vnd.dwg");
			Add(1553, "image/vnd.dwg");
			Add(1557, "application/pdf");
			Add(1558, "application/vnd.mif");
			Add(1561, "image/x-photo-cd");
			Add(1566, "application/mspowerpoint");
			Add(1567, "application/mspowerpoint");
			Add(1569, "application/iges");
			Add(1571, "image/x-xbitmap");
			Add(1572, "image/x-xpixmap");
			Add(1573, "image/x-cals");
			Add(1574, "image/x-png");
			Add(1580, "application/postscript");
			Add(1581, "application/mspowerpoint");
			Add(1585, "image/vnd.dwg");
			Add(1587, "image/vnd.dwg");
			Add(1588, "image/x-portable-bitmap");
			Add(1589, "image/x-portable-graymap");
			Add(1590, "image/x-portable-pixmap");
			Add(1592, "application/mspowerpoint");
			Add(1599, "image/jpeg");
			Add(1600, "application/mspowerpoint");
			Add(1602, "image/x-ms-bmp");
			Add(1603, "image/x-ms-bmp");
			Add(1605, "application/mspowerpoint");
			Add(1609, "application/pdf");
			Add(1612, "image/vnd.dwg");
			Add(1613, "image/vnd.dwg");
			Add(1614, "image/vnd.dwg");
			Add(1615, "image/vnd.dwg");
			Add(1616, "image/vnd.dwg");
			Add(1702, "x-music/x-midi");
			Add(1705, "video/quicktime");
			Add(1800, "application/octet-stream");
			Add(1807, "application/x-gtar");
			Add(1808, "application/envoy");
			Add(1812, "application/x-stuffit");
			Add(1815, "application/zip");
			Add(1816, "text/javascript");
			// This is the highest key; any int above it, or below 1000, reads back as null.
			Add(4022, "text/plain");
		}
	}
}
