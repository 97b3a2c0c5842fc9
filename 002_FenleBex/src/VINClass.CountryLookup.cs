/*
 * Maps a pair of bytes, read as two characters, to a country or region name. LookupCountry first
 * writes a fallback of "Unknown: " plus both characters, then switches on the first character. A
 * fixed set of first characters resolves directly to a name and ignores the second byte. Any other
 * first character sends the two-character code through a table of groups, each pairing a list of
 * codes with a name fetched from StringTable.StringTable.tD2C4JniHI, and the first group whose
 * list contains the code supplies the result. No state survives between calls, because the table
 * is rebuilt on each call that reaches it.
 */
using System;
using System.Collections.Generic;

public static partial class VINClass
{
	/// <summary>
	/// The result comes back only through the out parameter, which is assigned on every path
	/// because the fallback is written before the switch. Each byte becomes a character with the
	/// same numeric value through Convert.ToChar(byte), so 0x4A becomes 'J' and 0x31 becomes '1'.
	/// No byte value can make the conversion throw, because every byte fits in a char.
	/// </summary>
	public static void LookupCountry(byte ucCountry, byte ucMaker, out string szCountry)
	{
		// Joins the two characters into a two-character code. For example, ucCountry 0x53 and
		// ucMaker 0x41 give "SA".
		string myString = System.Convert.ToChar(ucCountry).ToString() + System.Convert.ToChar(ucMaker).ToString();
		// This fallback survives only when neither a direct case nor any table group matches, and
		// would then read "Unknown: SA" for the example above. Every direct case, and every group
		// match, overwrites it.
		szCountry = String.Format("Unknown: {0}", (object) myString);
		// Matching is exact and case-sensitive. A lowercase 'j' (0x6A) does not reach the Japan
		// case and falls through to the default branch with the table search.
		switch (Convert.ToChar(ucCountry))
		{
			// The direct cases look only at the first character. Both ('J','T') and ('J','Z')
			// return "Japan" without touching the manufacturer table.
			case 'J':
				szCountry = "Japan";
				break;

			// A first character of 'L' gives "China" whatever the second byte is.
			case 'L':
				szCountry = "China";
				break;

			// A first character of 'W' gives "Germany" without consulting ucMaker.
			case 'W':
				szCountry = "Germany";
				break;

			// Two first characters share one result here: '1' and '4' both produce "USA".
			case '1':
			case '4':
				szCountry = "USA";
				break;

			// A first character of '2' gives "Canada", the same for every second byte.
			case '2':
				szCountry = "Canada";
				break;
				
			// A first character of '3' gives "Mexico".
			case '3':
				szCountry = "Mexico";
				break;
				
			// A first character of '5' produces the text "United States", not "USA". Callers that
			// compare result strings will therefore see two distinct values for these digit
			// groups.
			case '5':
				szCountry = "United States";
				break;
				
			// A first character of '6' gives "Australia".
			case '6':
				szCountry = "Australia";
				break;
			
			// A first character of '7' gives "New Zealand".
			case '7':
				szCountry = "New Zealand";
				break;
				
			// Every first character not listed above comes here, together with any non-printable
			// byte. That includes the letters other than J, L and W and the digits 0, 8 and 9.
			default:
				// Rebuilds the same two-character code as myString. This is the value searched for
				// in each group's list below, so both bytes matter only on this path.
				string szManufacturer = System.Convert.ToChar(ucCountry).ToString() + System.Convert.ToChar(ucMaker).ToString();
				// A local function that passes an integer key to
				// StringTable.StringTable.tD2C4JniHI and returns the resulting string. Every code
				// and every group name in the table below is obtained through it.
				string GetString(int key) => StringTable.StringTable.tD2C4JniHI(key);

				// Each entry pairs a list of two-character codes (Key) with the name to report
				// (Value). The integer keys are constant expressions folded at compile time.
				// unchecked lets their additions, subtractions and negations wrap instead of
				// failing as constant overflow. Shifts bind tighter than ^, so 159326620 >> 4 ^
				// 13999247 shifts first and then XORs. The whole list, including every GetString
				// call, is built anew before the search starts on each call that reaches this
				// branch.
				List<KeyValuePair<List<string>, string>> manufacturerGroups = new List<KeyValuePair<List<string>, string>>
				{
					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-266993900 ^ -262696598), GetString(909289292 ^ 913361354), GetString(-351547494 ^ -347496172),
						GetString(159326620 >> 4 ^ 13999247), GetString(761248295 ^ 756929721), GetString(583027329 ^ 578954279),
						GetString(unchecked(1085452294 - 112311010) ^ 977443722) },
						GetString(-665998336 ^ -670049858)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-2087296681 ^ -1535440644 ^ 665782045), GetString(-266993900 ^ -262696534), GetString(614301137 ^ -879063665 ^ -280650088),
						GetString(unchecked(-(-562349962)) ^ 566667588), GetString(1095499047 ^ 1091146737), GetString(1555743568 << 4 ^ -873571362),
						GetString(-1830908173 ^ -1835212779) },
						GetString(-1475743305 ^ -1471445907)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(unchecked(-271703349 - 1628223356) ^ -1904015967), GetString(1513565060 ^ 1517634930),
						GetString(unchecked(-1230331106 + -1416331406) ^ 1652378734), GetString(unchecked(-1124445093 - -985481525) ^ -134874474),
						GetString(-210107851 ^ -214405829) },
						GetString(-1418414445 ^ -1422474393)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-404725321 ^ -408809823), GetString(~-202525080 ^ 206579337), GetString(-1475743305 ^ -1471439215),
						GetString(1104016209 ^ 1099930751), GetString(-1336192257 >> 4 ^ -79177191), GetString(-1356780002 ^ -1072125663 ^ 1870391297) },
						GetString(unchecked(-(-1301968854)) ^ 1306001876)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(656943968 << 2 ^ -1662860602), GetString(-110235741 ^ -114327315), GetString(unchecked(1723408920 - -262931265) ^ 1982286351),
						GetString(1225709236 >> 3 ^ 157529480), GetString(unchecked(-(-339266789)) ^ 343581571), GetString(-1356780002 ^ -1072125663 ^ 1870391377),
						GetString(-1418414445 ^ -1422468635) },
						GetString(-1604609307 ^ -1608913667)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(73991606 ^ 69954248) },
						GetString(-1382366829 ^ -1378306113)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(unchecked(-1677204455 - 472047326) ^ 2141678269), GetString(-780380499 ^ -784451293), GetString(-1418414445 ^ -1422468859),
						GetString(1107021407 ^ 1102684609), GetString(-1294080879 ^ -1298166985) },
						GetString(1555743568 << 4 ^ -873577666)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(50384152 ^ 54698678), GetString(-287804104 ^ -291890546), GetString(~-488941343 ^ 493275296),
						GetString(-712968735 ^ -708666841), GetString(unchecked(-1677204455 - 472047326) ^ 2141678325),
						GetString(unchecked(-414727053 + 1671530110) ^ 1252730151), GetString(~448566081 ^ -452918432) },
						GetString(286382056 ^ 290693552)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-1832655847 << 4 ^ 746335862), GetString(-712968735 ^ -708666865) },
						GetString(1818790271 ^ 1814757139)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(unchecked(-1120376250 + 756164963) ^ -368509857), GetString(~1028742209 ^ -1024668608), GetString(-1254924998 ^ -1250874052),
						GetString(1908042311 >> 6 ^ 25467303), GetString(-1260693549 ^ -1265031227), GetString(1908042311 >> 6 ^ 25467319),
						GetString(unchecked(1099566354 - 722655880) ^ 372589228), GetString(1705305915 ^ 1709610773),
						GetString(unchecked(70450637 + -346194603) ^ -271447276), GetString(1654177007 ^ 1658506449),
						GetString(unchecked(1218458960 - 1907377667) ^ -693264629), GetString(24015030 << 3 ^ 187823614),
						GetString(-266993900 ^ -262697150) },
						GetString(1555743568 << 4 ^ -873577604)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(unchecked(1613936475 + 1715353290) ^ -969761157), GetString(670524094 ^ 666178264), GetString(670524094 ^ 666178256),
						GetString(-110235741 ^ -114319403), GetString(1812236894 ^ -1244820580 ^ -645172804), GetString(1772474629 ^ 1776787843),
						GetString(1266341042 ^ 1262003260) },
						GetString(1104016209 ^ 1099931311)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-712968735 ^ -708672137), GetString(-210107851 ^ -214404437), GetString(unchecked(-414727053 + 1671530110) ^ 1252735575),
						GetString(-1254924998 ^ -1250873964), GetString(1095499047 ^ 1091145105), GetString(-1731242793 ^ -1735580567) },
						GetString(903778993 ^ 899474477)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-780380499 ^ -784456085), GetString(unchecked(-47008565 - 268458601) ^ -311416148),
						GetString(unchecked(-681802337 - -1188397058) ^ 510686583), GetString(1322648664 ^ 1318352006),
						GetString(-1734188367 >> 1 ^ -871153218), GetString(-1580362275 ^ -1584405197), GetString(28795936 ^ 32838870),
						GetString(-313154587 ^ -317205733) },
						GetString(735446263 ^ 731148891)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(unchecked(733988161 + 623829324) ^ 1353504651), GetString(-313154587 ^ -317205781), GetString(-351547494 ^ -347488628),
						GetString(~448566081 ^ -452911712), GetString(-146317553 ^ -150655447), GetString(-665998336 ^ -670048978),
						GetString(1007958743 ^ 1012288481) },
						GetString(-1360701811 ^ 1804049985 ^ -987709942)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-38340279 ^ -34305929), GetString(-1731242793 ^ -1735580271), GetString(unchecked(-(-2106492808)) ^ 2110584518),
						GetString(-266993900 ^ -262697406), GetString(-665998336 ^ -670048930) },
						GetString(-531689506 ^ -346150831 ^ 190009707)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-266993900 ^ -262697358) },
						GetString(unchecked(-(500025284)) ^ -495956278)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(1225709236 >> 3 ^ 157526968), GetString(unchecked(-2018105352 + 1043019177) ^ -979161897),
						GetString(308339760 << 1 ^ 612612382), GetString(~-1842583266 ^ 1838278503),
						GetString(unchecked(-1230331106 + -1416331406) ^ 1652380446) },
						GetString(-287804104 ^ -291896782)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(50384152 ^ 54705294), GetString(unchecked(70450637 + -346194603) ^ -271447364), GetString(-1336192257 >> 4 ^ -79182711),
						GetString(1508050178 ^ -338507785 ^ -1301040293), GetString(-1830908173 ^ -1835204795), GetString(-1336192257 >> 4 ^ -79182703),
						GetString(1740094601 ^ 1744162127), GetString(unchecked(-(-1301968854)) ^ 1306002968), GetString(~-955090248 ^ 951055505),
						GetString(-960487106 >> 4 ^ -64064563), GetString(unchecked(-47008565 - 268458601) ^ -311415932),
						GetString(~-1326797561 ^ 1331110678), GetString(-1688053159 ^ -1692390481) },
						GetString(-38340279 ^ -34304427)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-1356780002 ^ -1072125663 ^ 1870395073), GetString(unchecked(-271703349 - 1628223356) ^ -1904010935),
						GetString(-1482057545 ^ -1477711175), GetString(1740094601 ^ 1744162463), GetString(-287804104 ^ -291895514) },
						GetString(unchecked(-221577907 + 615649510) ^ 390035743)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-110235741 ^ -114319995), GetString(1039349691 ^ 190670254 ^ 921444411),
						GetString(unchecked(-47008565 - 268458601) ^ -311416748), GetString(unchecked(2095969440 + -1989237298) ^ 102688848),
						GetString(28795936 ^ 32839270) },
						GetString(-146317553 ^ -150656971)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-1336192257 >> 4 ^ -79181983), GetString(unchecked(-(-483822786)) ^ 479526548) },
						GetString(-1260693549 ^ -1265033087)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-13563362 ^ -9209792), GetString(-1688053159 ^ -1692391361), GetString(-618107826 ^ -613802464),
						GetString(-567534860 << 4 ^ -494674634), GetString(-1254924998 ^ -1250873532) },
						GetString(unchecked(-785430507 - 804719258) ^ -1585821169)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-305131020 ^ -309173390), GetString(unchecked(-1230331106 + -1416331406) ^ 1652379678),
						GetString(1555743568 << 4 ^ -873576554), GetString(1740094601 ^ 1744162327), GetString(-1277334799 ^ -1281419177),
						GetString(-1832655847 << 4 ^ 746337086), GetString(-313154587 ^ -317206189), GetString(-132885484 ^ -128571734) },
						GetString(-38340279 ^ -34304311)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(unchecked(-(-483822786)) ^ 479526404), GetString(-351547494 ^ -347488940), GetString(903778993 ^ 899473511),
						GetString(-1360701811 ^ 1804049985 ^ -987710958), GetString(unchecked(-(-2106492808)) ^ 2110584174) },
						GetString(-233582415 ^ -229529823)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-1277334799 ^ -1281419233), GetString(-1629602948 ^ -1633924726), GetString(413384438 >> 4 ^ 29903121),
						GetString(-106782184 ^ -102706914), GetString(73991606 ^ 69957304), GetString(663572950 ^ 667886272) },
						GetString(735446263 ^ 731149141)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-313154587 ^ -317206277), GetString(412551130 ^ 416642300), GetString(73991606 ^ 69957272),
						GetString(~-955090248 ^ 951055985), GetString(-1125075906 ^ 838783329 ^ -1924393375) },
						GetString(-305131020 ^ -309172672)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-618107826 ^ -613802232), GetString(-1830908173 ^ -1835205187), GetString(unchecked(1218458960 - 1907377667) ^ -693265381),
						GetString(-1753410293 ^ 872837940 ^ -1556540063), GetString(-106782184 ^ -102706818), GetString(~-1326797561 ^ 1331110294),
						GetString(903778993 ^ 899473863), GetString(-712968735 ^ -708671841), GetString(747711586 ^ 1912444322 ^ 1563347526),
						GetString(-2087296681 ^ -1535440644 ^ 665786917), GetString(1439180590 ^ 1435129016), GetString(747711586 ^ 1912444322 ^ 1563347550),
						GetString(1039349691 ^ 190670254 ^ 921444787), GetString(unchecked(1099566354 - 722655880) ^ 372588836),
						GetString(-2074853009 ^ -2078919975), GetString(-1604609307 ^ -1608914597), GetString(909289292 ^ 913364106),
						GetString(unchecked(1085452294 - 112311010) ^ 977438442) },
						GetString(unchecked(-(-189567719)) ^ 185525539)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-38340279 ^ -34305377), GetString(-313154587 ^ -317206469), GetString(-665998336 ^ -670048282),
						GetString(1140835669 ^ 1136506555), GetString(1007958743 ^ 1012287777), GetString(670524094 ^ 666177856),
						GetString(761248295 ^ 756928033), GetString(unchecked(-681802337 - -1188397058) ^ 510685615),
						GetString(unchecked(-(500025284)) ^ -495956950), GetString(~1028742209 ^ -1024665696),
						GetString(747711586 ^ 1912444322 ^ 1563348454), GetString(-266993900 ^ -262698182),
						GetString(unchecked(-(-189567719)) ^ 185525969), GetString(unchecked(-(1312081627)) ^ -1316401893),
						GetString(-287804104 ^ -291896962), GetString(-1277334799 ^ -1281417537), GetString(unchecked(-(-339266789)) ^ 343586995),
						GetString(unchecked(-(-1137331419)) ^ 1133000837), GetString(1818790271 ^ 1814756633), GetString(842072967 >> 1 ^ 425391533),
						GetString(-432391326 ^ -428323052), GetString(~-1326797561 ^ 1331111558), GetString(-1759922198 ^ -1755593876) },
						GetString(1654177007 ^ 1658507937)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-146317553 ^ -150656127), GetString(unchecked(-(-2116426314)) ^ 2120511196), GetString(842072967 >> 1 ^ 425391453),
						GetString(159326620 >> 4 ^ 13993663), GetString(-448953464 ^ -444598490) },
						GetString(-1830908173 ^ -1835212649)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(663572950 ^ 667886944), GetString(-2097163582 << 2 ^ 196951990), GetString(-233582415 ^ -229530505),
						GetString(unchecked(-221577907 + 615649510) ^ 390036221), GetString(-210107851 ^ -214403357) },
						GetString(909289292 ^ 913363102)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-2075553602 ^ -2079595424), GetString(unchecked(-414727053 + 1671530110) ^ 1252736535),
						GetString(unchecked(-(-2106492808)) ^ 2110583654), GetString(1508050178 ^ -338507785 ^ -1301039613),
						GetString(886566425 << 6 ^ 901378750) },
						GetString(-1734188367 >> 1 ^ -871151952)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(73991606 ^ 69955760), GetString(~-202525080 ^ 206584985), GetString(unchecked(-1677204455 - 472047326) ^ 2141679661),
						GetString(-146317553 ^ -150656495), GetString(1705305915 ^ 1709609501), GetString(-1832655847 << 4 ^ 746337470) },
						GetString(unchecked(-(-1030321845)) ^ 1026228547)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(1740094601 ^ 1744161215), GetString(-53207467 ^ -57250965), GetString(1007958743 ^ 1012289425),
						GetString(1241804865 ^ 1246102799), GetString(-266993900 ^ -262698430), GetString(unchecked(1099566354 - 722655880) ^ 372590548),
						GetString(unchecked(-(-339266789)) ^ 343587203), GetString(-1418414445 ^ -1422474243), GetString(-313154587 ^ -317204845),
						GetString(-665998336 ^ -670049922), GetString(-1604609307 ^ -1608913053), GetString(-448953464 ^ -444598778) },
						GetString(28795936 ^ 32840748)),

					new KeyValuePair<List<string>, string>(new List<string> {
						GetString(-712968735 ^ -708673417), GetString(unchecked(733988161 + 623829324) ^ 1353503507), GetString(-110235741 ^ -114320891),
						GetString(unchecked(-(-339266789)) ^ 343587147), GetString(1140835669 ^ 1136505059) },
						GetString(~416429665 ^ -412110462))
				};

				// The search runs linearly in list order. If a code appears in more than one
				// group, the earlier group decides the result.
				foreach (KeyValuePair<List<string>, string> group in manufacturerGroups)
				{
					// List.Contains uses the default string equality, which is ordinal and
					// case-sensitive, so a code of "sa" will not match an "SA" entry.
					if (group.Key.Contains(szManufacturer))
					{
						// The group's name replaces the "Unknown: " fallback.
						szCountry = group.Value;
						// Returning here leaves the loop, the switch and the method at once, so no
						// later group is examined after the first match.
						return;
					}
				}

				// This line is reached only when no group contained the code, so szCountry still
				// holds the "Unknown: " text built at the start of the method.
				break;
		}
	}
}
