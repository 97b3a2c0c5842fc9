/*
 * Reads J1939, J1587 and J2012 reference data from a keyed SQLite database through sqlite-net and
 * copies it into the record structs declared at the end of the class. OpenProgramDatabase must run
 * first, because it creates the one shared m_dbConnection that every read method and
 * CloseProgramDatabase use. Each read builds a SELECT and runs it through QueryRecords, which
 * fills boxed structs by column name. It then copies the wanted fields into the caller's out
 * record, array or list. Most read methods return a bool and catch only SQLiteException, turning
 * it into false.
 */
using System;

namespace FenleBex.Core.Brideren.DatabaseNameSpace
{

	public class DatabaseClass
	{
		/// <summary>
		/// Set only by the constructor and passed as the key argument of the connection string in
		/// OpenProgramDatabase.
		/// </summary>
		private string m_szDatabaseKey;
		private string _kTargetDBArtifactsVersion;

		/// <summary>
		/// Null until OpenProgramDatabase succeeds; every query method dereferences it without a
		/// null check, so none may be called before opening.
		/// </summary>
		public SQLite.SQLiteConnection m_dbConnection;

		public DatabaseClass()
		{
			m_szDatabaseKey = "<DATABASE_KEY>";
			_kTargetDBArtifactsVersion = "1";
		}

		/// <summary>
		/// sqlite-net's Query&lt;T&gt; cannot fill the record structs (its column setters bind to
		/// classes only), so the rows are read here and each column is set by name on the boxed
		/// record, as Query&lt;T&gt; would. Arguments are bound as text to the ? placeholders.
		/// </summary>
		private System.Collections.Generic.List<T> QueryRecords<T>(string szQuery, params object[] args) where T : new()
		{
			var records = new System.Collections.Generic.List<T>();
			// The sqlite-net mapping of T lists its properties as columns; FindColumn later
			// matches result column names against it.
			SQLite.TableMapping map = m_dbConnection.GetMapping(typeof(T));
			// Prepare2 throws SQLiteException when the SQL does not compile, which is the failure
			// the public callers catch.
			var stmt = SQLite.SQLite3.Prepare2(m_dbConnection.Handle, szQuery);
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					// SQLite parameter indexes start at 1, so args[0] fills the first ?. Every
					// argument is sent as its ToString() text whatever its type.
					SQLitePCL.raw.sqlite3_bind_text(stmt, i + 1, args[i].ToString());
				}
				// Reading stops at the first Step result that is not Row, whether that is Done or
				// an error code.
				while (SQLite.SQLite3.Step(stmt) == SQLite.SQLite3.Result.Row)
				{
					// Boxing is what makes SetValue work on a struct: the setter changes the boxed
					// copy, which is unboxed into the list below. new T() on these structs
					// zero-fills them, so a skipped column leaves 0 or null, not the defaults
					// their (0) constructors set.
					object record = new T();
					for (int i = 0; i < SQLite.SQLite3.ColumnCount(stmt); i++)
					{
						// Result columns whose names match no mapped property are ignored, as are
						// NULL values, so LEFT JOIN gaps leave the zero-filled default in place.
						SQLite.TableMapping.Column column = map.FindColumn(SQLite.SQLite3.ColumnName16(stmt, i));
						SQLite.SQLite3.ColType type = SQLite.SQLite3.ColumnType(stmt, i);
						if (column == null || type == SQLite.SQLite3.ColType.Null)
						{
							continue;
						}
						// Only three storage shapes are read: INTEGER as long, FLOAT as double,
						// and everything else, text and blob alike, as a string.
						object value = type == SQLite.SQLite3.ColType.Integer ? SQLite.SQLite3.ColumnInt64(stmt, i)
							: type == SQLite.SQLite3.ColType.Float ? SQLite.SQLite3.ColumnDouble(stmt, i)
							: (object)SQLite.SQLite3.ColumnString(stmt, i);
						// ChangeType narrows or parses into the property's type. An INTEGER 17
						// becomes uint 17, text "1.5" becomes double 1.5 in any locale, and a
						// value that does not fit, such as -1 into a uint, throws
						// OverflowException, which callers do not catch.
						column.SetValue(record, Convert.ChangeType(value, column.ColumnType, System.Globalization.CultureInfo.InvariantCulture));
					}
					records.Add((T)record);
				}
			}
			finally
			{
				// Runs even when binding, stepping or conversion throws, so the native statement
				// is always released.
				SQLite.SQLite3.Finalize(stmt);
			}
			return records;
		}

		/// <summary>
		/// Fills sRecord from the first row for the PGN. Rows are sorted by SPN, so for a PGN
		/// holding SPNs 190 and 84 the record describes SPN 84. Returns false when no row matches
		/// or SQLite raises an error; sRecord then keeps the constructor defaults.
		/// </summary>
		public bool ReadJ1939DatabasePGNSPNRecordByPGN(uint ulPGN, out J1939DatabasePGNSPNRecord sRecord)
		{
			sRecord = new J1939DatabasePGNSPNRecord(0);

			// The PGN is formatted as a decimal number straight into the SQL text rather than
			// bound as a parameter.
			var database_command = string.Format("SELECT * FROM J1939_Database_Table WHERE PGN={0} ORDER BY PGN ASC, SPN ASC", ulPGN.ToString());

			try
			{
				// Every string property is read with ToString() below, so a NULL text column, left
				// null by QueryRecords, throws NullReferenceException here rather than returning
				// false.
				var query = QueryRecords<J1939DatabasePGNSPNRecord>(database_command);

				if (query.Count > 0)
				{
					// Each numeric field is turned into text and parsed back into the same type,
					// so the stored value passes through unchanged.
					var x_ulRow = query[0].ulRow.ToString();
					var x_ulPGN = query[0].ulPGN.ToString();
					var x_ucPGNEDP = query[0].ucPGNEDP.ToString();
					var x_ucPGNDP = query[0].ucPGNDP.ToString();
					var x_ucSPNStartByteInPGN = query[0].ucSPNStartByteInPGN.ToString();
					var x_ucSPNStartBitInPGN = query[0].ucSPNStartBitInPGN.ToString();
					var x_ulSPN = query[0].ulSPN.ToString();
					var x_ulSLOTID = query[0].ulSLOTID.ToString();

					//ulRow
					if (x_ulRow == "")
					{
						sRecord.ulRow = 0xffffffff;
					}
					else
					{
						sRecord.ulRow = Convert.ToUInt32(query[0].ulRow.ToString());
					}
					//ulPGN
					if (x_ulPGN == "")
					{
						sRecord.ulPGN = 0xffffffff;
					}
					else
					{
						sRecord.ulPGN = Convert.ToUInt32(query[0].ulPGN.ToString());
					}
					//ucPGNEDP
					if (x_ucPGNEDP == "")
					{
						sRecord.ucPGNEDP = 0xff;
					}
					else
					{
						sRecord.ucPGNEDP = Convert.ToByte(query[0].ucPGNEDP.ToString());
					}
					//ucPGNDP
					if (x_ucPGNDP == "")
					{
						sRecord.ucPGNDP = 0xff;
					}
					else
					{
						sRecord.ucPGNDP = Convert.ToByte(query[0].ucPGNDP.ToString());
					}
					//ucSPNStartByteInPGN
					if (x_ucSPNStartByteInPGN == "")
					{
						sRecord.ucSPNStartByteInPGN = 0xff;
					}
					else
					{
						sRecord.ucSPNStartByteInPGN = Convert.ToByte(query[0].ucSPNStartByteInPGN.ToString());
					}
					//ucSPNStartBitInPGN
					if (x_ucSPNStartBitInPGN == "")
					{
						sRecord.ucSPNStartBitInPGN = 0xff;
					}
					else
					{
						sRecord.ucSPNStartBitInPGN = Convert.ToByte(query[0].ucSPNStartBitInPGN.ToString());
					}
					//ulSPN 
					if (x_ulSPN == "")
					{
						sRecord.ulSPN = 0xffffffff;
					}
					else
					{
						sRecord.ulSPN = Convert.ToUInt32(query[0].ulSPN.ToString());
					}
					//ulSLOTID 
					if (x_ulSLOTID == "")
					{
						sRecord.ulSLOTID = 0xffffffff;
					}
					else
					{
						sRecord.ulSLOTID = Convert.ToUInt32(query[0].ulSLOTID.ToString());
					}
					// The text fields are copied as they are, with no empty-string sentinel,
					// unlike the numeric fields above.
					sRecord.szPGNLabel = query[0].szPGNLabel.ToString();
					sRecord.szPGNAcronym = query[0].szPGNAcronym.ToString();
					sRecord.szPGNDescription = query[0].szPGNDescription.ToString();
					sRecord.szPGNPF = query[0].szPGNPF.ToString();
					sRecord.szPGNPS = query[0].szPGNPS.ToString();
					sRecord.szPGNMultipacket = query[0].szPGNMultipacket.ToString();
					sRecord.szPGNTransmissionRate = query[0].szPGNTransmissionRate.ToString();
					sRecord.szPGNDataLength = query[0].szPGNDataLength.ToString();
					sRecord.szPGNDefaultPriority = query[0].szPGNDefaultPriority.ToString();
					sRecord.szPGNReference = query[0].szPGNReference.ToString();
					sRecord.szSPNName = query[0].szSPNName.ToString();
					sRecord.szSPNDescription = query[0].szSPNDescription.ToString();
					sRecord.szSPNLength = query[0].szSPNLength.ToString();
					sRecord.szSPNResolution = query[0].szSPNResolution.ToString();
					sRecord.szSPNOffset = query[0].szSPNOffset.ToString();
					sRecord.szSPNDataRange = query[0].szSPNDataRange.ToString();
					sRecord.szSPNOperationalRange = query[0].szSPNOperationalRange.ToString();
					sRecord.szSPNUnits = query[0].szSPNUnits.ToString();
					sRecord.szSLOTName = query[0].szSLOTName.ToString();
					sRecord.szSPNType = query[0].szSPNType.ToString();
					sRecord.szSPNReference = query[0].szSPNReference.ToString();
					sRecord.szSPNDocument = query[0].szSPNDocument.ToString();
					sRecord.szPGNDocument = query[0].szPGNDocument.ToString();

					return true;
				}

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				// The SQLite error text is kept only in this local; the caller just sees false.
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

			return false;
		}

		/// <summary>
		/// Needs two matches: a row in J1587_PID_Table for the numbers and units, then one in
		/// PID_Number_Table for the description. If the first is missing it returns false at once.
		/// If only the second is missing it also returns false, though sRecord already holds the
		/// first table's values.
		/// </summary>
		public bool ReadJ1587DatabasePIDRecordByPID(uint ulPID, out J1587DatabasePIDRecord sRecord)
		{
			sRecord = new J1587DatabasePIDRecord(0);

			// The PID is formatted as a decimal number into the SQL, and only the first matching
			// row is used.
			var database_command = string.Format("SELECT * FROM J1587_PID_Table WHERE PID={0}", ulPID.ToString());

			try
			{
				var query = QueryRecords<J1587DatabasePIDRecord>(database_command);

				if (query.Count > 0)
				{
					var x_ulRow = query[0].ulRow.ToString();
					var x_ulPID = query[0].ulPID.ToString();
					var x_szPIDType = query[0].szPIDType.ToString();
					var x_szPIDName = query[0].szPIDName.ToString();
					var x_ucPIDLength = query[0].ucPIDLength.ToString();
					var x_szSignType = query[0].szSignType.ToString();
					var x_dBitRes = query[0].dBitRes.ToString();
					var x_dMultiplyMetEng = query[0].dMultiplyMetEng.ToString();
					var x_dLowRangeAndOffset = query[0].dLowRangeAndOffset.ToString();
					var x_dHighRange = query[0].dHighRange.ToString();
					var x_szUnitsMetric = query[0].szUnitsMetric.ToString();
					var x_szUnitsEnglish = query[0].szUnitsEnglish.ToString();
					var x_ucSubPIDCount = query[0].ucSubPIDCount.ToString();

					sRecord.ulRow = Convert.ToUInt32(x_ulRow);                      
					sRecord.ulPID = Convert.ToUInt32(x_ulPID);
					sRecord.szPIDType = x_szPIDType;
					sRecord.szPIDName = x_szPIDName;
					sRecord.ucPIDLength = Convert.ToByte(x_ucPIDLength);
					sRecord.szSignType = x_szSignType;
					sRecord.dBitRes = Convert.ToDouble(x_dBitRes);
					sRecord.dMultiplyMetEng = Convert.ToDouble(x_dMultiplyMetEng);
					sRecord.dLowRangeAndOffset = Convert.ToDouble(x_dLowRangeAndOffset);
					sRecord.dHighRange = Convert.ToDouble(x_dHighRange);
					sRecord.szUnitsMetric = x_szUnitsMetric;
					sRecord.szUnitsEnglish = x_szUnitsEnglish;
					sRecord.ucSubPIDCount = Convert.ToByte(x_ucSubPIDCount);
				}
				else
				{
					return false;
				}

				// Selects only szPIDDescription, which QueryRecords maps onto the
				// DatabaseDescription property of the same name.
				database_command = string.Format("SELECT szPIDDescription FROM PID_Number_Table WHERE PID={0}", ulPID.ToString());
				try
				{
					var query2 = QueryRecords<DatabaseDescription>(database_command);

					if (query2.Count > 0)
					{
						// The description is stored in szPIDDesc; szPIDDescription on sRecord
						// stays at its default.
						sRecord.szPIDDesc = query2[0].szPIDDescription.ToString();
						return true;
					}
				}
				catch (SQLite.SQLiteException vtdbex)
				{
					string vtdbex_message;

					vtdbex_message = vtdbex.Message;

					return false;
				}
			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

			// Reached when the description query returns no rows.
			return false;
		}

		/// <summary>
		/// Returns every row for the PGN, sorted by SPN, in an array trimmed to the row count. When
		/// no row matches, the array is left at 100 default records and the result is false. The
		/// query must return at most 100 rows, since the copy indexes a fixed 100-slot array.
		/// </summary>
		public bool ReadJ1939DatabaseSPNRecordsForPGN(uint ulPGN, out J1939DatabasePGNSPNRecord[] sPGNSPNDecodingArray)
		{
			int j;

			// Slots are pre-built with the (0) constructor, so fields the copy never sets keep
			// those defaults, and unused slots are cut away by the resize below.
			sPGNSPNDecodingArray = new J1939DatabasePGNSPNRecord[100];

			for (int i = 0; i < sPGNSPNDecodingArray.Length; i++)
			{
				sPGNSPNDecodingArray[i] = new J1939DatabasePGNSPNRecord(0);
			}

			var database_command = string.Format("SELECT * FROM J1939_Database_Table WHERE PGN={0} ORDER BY PGN ASC, SPN ASC", ulPGN.ToString());

			try
			{
				var query = QueryRecords<J1939DatabasePGNSPNRecord>(database_command);


				// j is declared outside the loop so it still holds the copied row count
				// afterwards.
				for (j = 0; j < query.Count; j++)
				{
					var x_ulRow = query[j].ulRow.ToString();
					var x_ulPGN = query[j].ulPGN.ToString();
					var x_ucPGNEDP = query[j].ucPGNEDP.ToString();
					var x_ucPGNDP = query[j].ucPGNDP.ToString();
					var x_ucSPNStartByteInPGN = query[j].ucSPNStartByteInPGN.ToString();
					var x_ucSPNStartBitInPGN = query[j].ucSPNStartBitInPGN.ToString();
					var x_ulSPN = query[j].ulSPN.ToString();
					var x_ulSLOTID = query[j].ulSLOTID.ToString();
					//ulRow
					if (x_ulRow == "")
					{
						sPGNSPNDecodingArray[j].ulRow = 0xffffffff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ulRow = Convert.ToUInt32(query[j].ulRow.ToString());
					}
					//ulPGN
					if (x_ulPGN == "")
					{
						sPGNSPNDecodingArray[j].ulPGN = 0xffffffff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ulPGN = Convert.ToUInt32(query[j].ulPGN.ToString());
					}
					//ucPGNEDP
					if (x_ucPGNEDP == "")
					{
						sPGNSPNDecodingArray[j].ucPGNEDP = 0xff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ucPGNEDP = Convert.ToByte(query[j].ucPGNEDP.ToString());
					}
					//ucPGNDP
					if (x_ucPGNDP == "")
					{
						sPGNSPNDecodingArray[j].ucPGNDP = 0xff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ucPGNDP = Convert.ToByte(query[j].ucPGNDP.ToString());
					}
					//ucSPNStartByteInPGN
					if (x_ucSPNStartByteInPGN == "")
					{
						sPGNSPNDecodingArray[j].ucSPNStartByteInPGN = 0xff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ucSPNStartByteInPGN = Convert.ToByte(query[j].ucSPNStartByteInPGN.ToString());
					}
					//ucSPNStartBitInPGN
					if (x_ucSPNStartBitInPGN == "")
					{
						sPGNSPNDecodingArray[j].ucSPNStartBitInPGN = 0xff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ucSPNStartBitInPGN = Convert.ToByte(query[j].ucSPNStartBitInPGN.ToString());
					}
					//ulSPN 
					if (x_ulSPN == "")
					{
						sPGNSPNDecodingArray[j].ulSPN = 0xffffffff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ulSPN = Convert.ToUInt32(query[j].ulSPN.ToString());
					}
					//ulSLOTID 
					if (x_ulSLOTID == "")
					{
						sPGNSPNDecodingArray[j].ulSLOTID = 0xffffffff;
					}
					else
					{
						sPGNSPNDecodingArray[j].ulSLOTID = Convert.ToUInt32(query[j].ulSLOTID.ToString());
					}
					sPGNSPNDecodingArray[j].szPGNLabel = query[j].szPGNLabel.ToString();
					sPGNSPNDecodingArray[j].szPGNAcronym = query[j].szPGNAcronym.ToString();
					sPGNSPNDecodingArray[j].szPGNDescription = query[j].szPGNDescription.ToString();
					sPGNSPNDecodingArray[j].szPGNPF = query[j].szPGNPF.ToString();
					sPGNSPNDecodingArray[j].szPGNPS = query[j].szPGNPS.ToString();
					sPGNSPNDecodingArray[j].szPGNMultipacket = query[j].szPGNMultipacket.ToString();
					sPGNSPNDecodingArray[j].szPGNTransmissionRate = query[j].szPGNTransmissionRate.ToString();
					sPGNSPNDecodingArray[j].szPGNDataLength = query[j].szPGNDataLength.ToString();
					sPGNSPNDecodingArray[j].szPGNDefaultPriority = query[j].szPGNDefaultPriority.ToString();
					sPGNSPNDecodingArray[j].szPGNReference = query[j].szPGNReference.ToString();
					sPGNSPNDecodingArray[j].szSPNName = query[j].szSPNName.ToString();
					sPGNSPNDecodingArray[j].szSPNDescription = query[j].szSPNDescription.ToString();
					sPGNSPNDecodingArray[j].szSPNLength = query[j].szSPNLength.ToString();
					sPGNSPNDecodingArray[j].szSPNResolution = query[j].szSPNResolution.ToString();
					sPGNSPNDecodingArray[j].szSPNOffset = query[j].szSPNOffset.ToString();
					sPGNSPNDecodingArray[j].szSPNDataRange = query[j].szSPNDataRange.ToString();
					sPGNSPNDecodingArray[j].szSPNOperationalRange = query[j].szSPNOperationalRange.ToString();
					sPGNSPNDecodingArray[j].szSPNUnits = query[j].szSPNUnits.ToString();
					sPGNSPNDecodingArray[j].szSLOTName = query[j].szSLOTName.ToString();
					sPGNSPNDecodingArray[j].szSPNType = query[j].szSPNType.ToString();
					sPGNSPNDecodingArray[j].szSPNReference = query[j].szSPNReference.ToString();
					sPGNSPNDecodingArray[j].szSPNDocument = query[j].szSPNDocument.ToString();
					sPGNSPNDecodingArray[j].szPGNDocument = query[j].szPGNDocument.ToString();
				}
				//resize array
				if (j > 0)
				{
					// Trims to the j filled slots: 7 rows leave a 7-element array. The out
					// parameter is replaced by the resized array.
					Array.Resize<J1939DatabasePGNSPNRecord>(ref sPGNSPNDecodingArray, j);
					return true;
				}
				// Zero rows: the untrimmed 100-slot array is what the caller gets.
				return false;
			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

		}

		/// <summary>
		/// Lists every sub-PID row of one J1587 PID, joined with its PID definition, sub-PID text
		/// and PID description, sorted by sub-PID. A row whose copy throws is logged and left out
		/// while the rest continue. Returns true only if at least one row reached the list.
		/// </summary>
		public bool GetAllJ1587DatabaseRecords(uint ulPIDNum, out System.Collections.Generic.List<J1587DatabasePIDRecord> dbPIDRecords)
		{
			int i;

			J1587DatabasePIDRecord sRecord = new J1587DatabasePIDRecord(0);

			System.Text.StringBuilder stmt = new System.Text.StringBuilder();

			dbPIDRecords = new System.Collections.Generic.List<J1587DatabasePIDRecord>();

			// The three LEFT JOINs keep a J1587_Database_Table row even when its PID, sub-PID or
			// description row is missing. The columns from the absent table then come back NULL.
			stmt.Append("SELECT J1587_Database_Table.ucRow, J1587_Database_Table.ulPID, J1587_PID_Table.szPIDType, J1587_PID_Table.szPIDName, PID_Number_Table.szPIDDescription, ");
			stmt.Append("J1587_PID_Table.ucPIDLength, J1587_PID_Table.szSignType, J1587_PID_Table.dBitRes, J1587_PID_Table.dMultiplyMetEng, ");
			stmt.Append("J1587_PID_Table.dLowRangeAndOffset, J1587_PID_Table.dHighRange, J1587_PID_Table.szUnitsMetric, J1587_PID_Table.szUnitsEnglish, ");
			stmt.Append("J1587_PID_Table.ucSubPIDCount, J1587_Database_Table.ulSubPID, J1587_Database_Table.ucStartByte, J1587_Database_Table.ucStartBit, ");
			stmt.Append("J1587_Database_Table.ucLenBits, Sub_PID_Table.szSubPIDDescription, J1587_Database_Table.SubPIDDesc ");
			stmt.Append("FROM((J1587_Database_Table ");
			stmt.Append("LEFT JOIN J1587_PID_Table ON J1587_Database_Table.ulPID = J1587_PID_Table.ulPID) ");
			stmt.Append("LEFT JOIN Sub_PID_Table ON J1587_Database_Table.ulSubPID = Sub_PID_Table.ulSubPID) ");
			stmt.Append("LEFT JOIN PID_Number_Table ON J1587_Database_Table.ulPID = PID_Number_Table.ulPID ");
			stmt.Append("WHERE J1587_Database_Table.ulPID = {0} ");
			stmt.Append("ORDER BY J1587_Database_Table.ulPID ASC, Sub_PID_Table.ulSubPID ASC");

			// The PID fills the single {0} placeholder in the assembled text; the SQL has no other
			// braces for string.Format to read.
			var database_command = string.Format(stmt.ToString(), ulPIDNum.ToString());

			try
			{
				// Result columns are matched to J1587DatabasePIDRecord property names, so
				// szPIDDescription and SubPIDDesc land in properties of those exact names.
				var query = QueryRecords<J1587DatabasePIDRecord>(database_command);

				//copy returned records into a list that is returned to the caller
				for (i = 0; i < query.Count; i++)
				{
					// The per-row try catches every exception type, so one row with a NULL text
					// column, which makes ToString() throw, is skipped instead of ending the whole
					// read.
					try
					{
						sRecord.ulRow = Convert.ToUInt32(query[i].ulRow);
						sRecord.ulPID = Convert.ToUInt32(query[i].ulPID);
						sRecord.szPIDType = query[i].szPIDType.ToString();
						sRecord.szPIDName = query[i].szPIDName.ToString();
						// The PID description is the one text field checked for null, since its
						// LEFT JOIN is the one allowed to miss here.
						sRecord.szPIDDesc = query[i].szPIDDescription == null ? "" : query[i].szPIDDescription.ToString();
						sRecord.ucPIDLength = Convert.ToByte(query[i].ucPIDLength);
						sRecord.szSignType = query[i].szSignType.ToString();
						sRecord.dBitRes = Convert.ToDouble(query[i].dBitRes);
						sRecord.dMultiplyMetEng = Convert.ToDouble(query[i].dMultiplyMetEng);
						sRecord.dLowRangeAndOffset = Convert.ToDouble(query[i].dLowRangeAndOffset);
						sRecord.dHighRange = Convert.ToDouble(query[i].dHighRange);
						sRecord.szUnitsMetric = query[i].szUnitsMetric.ToString();
						sRecord.szUnitsEnglish = query[i].szUnitsEnglish.ToString();
						sRecord.ucSubPIDCount = Convert.ToByte(query[i].ucSubPIDCount);
						sRecord.ulSubPID = Convert.ToUInt32(query[i].ulSubPID);
						sRecord.ucStartByte = Convert.ToByte(query[i].ucStartByte.ToString());
						sRecord.ucStartBit = Convert.ToByte(query[i].ucStartBit.ToString());
						sRecord.ucLenBits = Convert.ToByte(query[i].ucLenBits.ToString());
						sRecord.szSubPIDDesc = query[i].SubPIDDesc.ToString();
						// List.Add stores a copy of the struct, so changing sRecord afterwards
						// does not alter entries already added.
						dbPIDRecords.Add(sRecord);
					}
					catch (Exception e)
					{
						// Logs the row and PID numbers, then the message and stack trace, through
						// the global Serilog logger.
						Serilog.Log.Logger.Error("Bad Record: Row: " + query[i].ulRow + " PID: " + query[i].ulPID);
						Serilog.Log.Logger.Error(e.Message.ToString());
						Serilog.Log.Logger.Error(e.StackTrace.ToString());
					}

					//init the cache value
					sRecord = new J1587DatabasePIDRecord(0);

					// sRecord is rebuilt here after each row, but the next row's try block assigns
					// every field it copies again before Add.
					if (query[i].ulRow.ToString() == "")
					{
						sRecord.ulRow = 0xffffffff;
					}
					else
					{
						sRecord.ulRow = Convert.ToUInt32(query[i].ulRow);
					}

					if (query[i].ulPID.ToString() == "")
					{
						sRecord.ulPID = 0xffffffff;
					}
					else
					{
						sRecord.ulPID = Convert.ToUInt32(query[i].ulPID);
					}

					if (query[i].ucPIDLength.ToString() == "")
					{
						sRecord.ucPIDLength = 0xff;
					}
					else
					{
						sRecord.ulRow = Convert.ToUInt32(query[i].ucPIDLength);
					}

					if (query[i].ucSubPIDCount.ToString() == "")
					{
						sRecord.ucSubPIDCount = 0xff;
					}
					else
					{
						sRecord.ucSubPIDCount = Convert.ToByte(query[i].ucSubPIDCount);
					}

					if (query[i].dBitRes.ToString() == "")
					{
						sRecord.dBitRes = 255;
					}
					else
					{
						sRecord.dBitRes = Convert.ToDouble(query[i].dBitRes);
					}

					if (query[i].dMultiplyMetEng.ToString() == "")
					{
						sRecord.dMultiplyMetEng = 255;
					}
					else
					{
						sRecord.dMultiplyMetEng = Convert.ToDouble(query[i].dMultiplyMetEng);
					}

					if (query[i].dLowRangeAndOffset.ToString() == "")
					{
						sRecord.dLowRangeAndOffset = 255;
					}
					else
					{
						sRecord.dLowRangeAndOffset = Convert.ToDouble(query[i].dLowRangeAndOffset);
					}

					if (query[i].dHighRange.ToString() == "")
					{
						sRecord.dHighRange = 255;
					}
					else
					{
						sRecord.dHighRange = Convert.ToDouble(query[i].dHighRange);
					}
				}

				//if we added records to the list then return true
				if (dbPIDRecords.Count > 0)
				{
					// Rows that failed are not counted, so a PID whose rows all threw returns
					// false with an empty list.
					return true;
				}

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

			return false;
		}

		/// <summary>
		/// Reads the whole J1587 binary-value table, sorted by PID, sub-PID and value, into a new
		/// list. Returns false when the table is empty. Only SQLiteException is caught, so a
		/// conversion or null-text error in any row ends the method with that exception.
		/// </summary>
		public bool GetAllJ1587DatabaseBinaryRecords(out System.Collections.Generic.List<J1587DatabaseBinaryRecord> dbBINRecords)
		{
			int i;

			J1587DatabaseBinaryRecord sRecord = new J1587DatabaseBinaryRecord(0);

			System.Text.StringBuilder stmt = new System.Text.StringBuilder();

			dbBINRecords = new System.Collections.Generic.List<J1587DatabaseBinaryRecord>();

			// Takes no filter, so every row of the table is loaded at once.
			stmt.Append("SELECT J1587_BINARY_Database_Table.ucRow, J1587_BINARY_Database_Table.ulPID, J1587_BINARY_Database_Table.ulSubPID, J1587_BINARY_Database_Table.ulValue, J1587_BINARY_Database_Table.szBINDesc ");
			stmt.Append("FROM J1587_BINARY_Database_Table ");
			stmt.Append("ORDER BY J1587_BINARY_Database_Table.ulPID ASC, J1587_BINARY_Database_Table.ulSubPID ASC, J1587_BINARY_Database_Table.ulValue ASC");

			// With no arguments, string.Format returns the text unchanged because it contains no
			// braces.
			var database_command = string.Format(stmt.ToString());

			try
			{
				// Result columns are matched to J1587DatabaseBinaryRecord property names.
				var query = QueryRecords<J1587DatabaseBinaryRecord>(database_command);

				//copy returned records into a list that is returned to the caller
				for (i = 0; i < query.Count; i++)
				{
					// ToUInt32 on values that are already uint leaves them unchanged.
					sRecord.ulRow = Convert.ToUInt32(query[i].ulRow);
					sRecord.ulPID = Convert.ToUInt32(query[i].ulPID);
					sRecord.ulSubPID = Convert.ToUInt32(query[i].ulSubPID);
					sRecord.ulValue = Convert.ToUInt32(query[i].ulValue);
					sRecord.szBINDesc = query[i].szBINDesc.ToString();
					//add it to our list
					dbBINRecords.Add(sRecord);

					//init the cache value
					sRecord = new J1587DatabaseBinaryRecord();

					// new J1587DatabaseBinaryRecord() above zero-fills the struct rather than
					// running the (0) constructor, and the following row overwrites these fields
					// before its Add.
					if (query[i].ulRow.ToString() == "")
					{
						sRecord.ulRow = 0xffffffff;
					}
					else
					{
						sRecord.ulRow = Convert.ToUInt32(query[i].ulRow);
					}

					if (query[i].ulPID.ToString() == "")
					{
						sRecord.ulPID = 0xffffffff;
					}
					else
					{
						sRecord.ulPID = Convert.ToUInt32(query[i].ulPID);
					}

					if (query[i].ulSubPID.ToString() == "")
					{
						sRecord.ulSubPID = 0xff;
					}
					else
					{
						sRecord.ulRow = Convert.ToUInt32(query[i].ulSubPID);
					}

					if (query[i].ulValue.ToString() == "")
					{
						sRecord.ulValue = 0xff;
					}
					else
					{
						sRecord.ulValue = Convert.ToByte(query[i].ulValue);
					}
				}

				//if we added records to the list then return true
				if (dbBINRecords.Count > 0)
				{
					return true;
				}



			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

			return false;
		}

		/// <summary>
		/// Counts the rows stored for one PGN. This method has no try block, so any SQLite error,
		/// including a call before the database is opened, reaches the caller.
		/// </summary>
		public Int32 GetSPNCountForPGN(uint ulPGN)
		{
			Int32 item_count=0;

			var database_command = string.Format("SELECT COUNT(*) FROM J1939_Database_Table WHERE J1939_Database_Table.ulPGN={0}", ulPGN.ToString());

			// ExecuteScalar converts the single COUNT(*) value to Int32; a PGN with no rows gives
			// 0.
			item_count = m_dbConnection.ExecuteScalar<Int32>(database_command);

			return(item_count);
		}

		/// <summary>
		/// Mirrors the by-PGN lookup but filters on SPN. When the same SPN appears under several
		/// PGNs, the sort makes the row with the lowest PGN win. Returns false on no match or an
		/// SQLite error, leaving the constructor defaults in sRecord.
		/// </summary>
		public bool ReadJ1939DatabaseSPNRecordBySPN(uint ulSPN, out J1939DatabasePGNSPNRecord sRecord)
		{
			sRecord = new J1939DatabasePGNSPNRecord(0);

			// The SPN is formatted as a decimal number into the SQL text.
			var database_command = string.Format("SELECT * FROM J1939_Database_Table WHERE SPN={0} ORDER BY PGN ASC, SPN ASC", ulSPN.ToString());

			try
			{
				var query = QueryRecords<J1939DatabasePGNSPNRecord>(database_command);

				if (query.Count > 0)
				{
					var x_ulRow = query[0].ulRow.ToString();
					var x_ulPGN = query[0].ulPGN.ToString();
					var x_ucPGNEDP = query[0].ucPGNEDP.ToString();
					var x_ucPGNDP = query[0].ucPGNDP.ToString();
					var x_ucSPNStartByteInPGN = query[0].ucSPNStartByteInPGN.ToString();
					var x_ucSPNStartBitInPGN = query[0].ucSPNStartBitInPGN.ToString();
					var x_ulSPN = query[0].ulSPN.ToString();
					var x_ulSLOTID = query[0].ulSLOTID.ToString();

					//ulRow
					if (x_ulRow == "")
					{
						sRecord.ulRow = 0xffffffff;
					}
					else
					{
						sRecord.ulRow = Convert.ToUInt32(query[0].ulRow.ToString());
					}
					//ulPGN
					if (x_ulPGN == "")
					{
						sRecord.ulPGN = 0xffffffff;
					}
					else
					{
						sRecord.ulPGN = Convert.ToUInt32(query[0].ulPGN.ToString());
					}
					//ucPGNEDP
					if (x_ucPGNEDP == "")
					{
						sRecord.ucPGNEDP = 0xff;
					}
					else
					{
						sRecord.ucPGNEDP = Convert.ToByte(query[0].ucPGNEDP.ToString());
					}
					//ucPGNDP
					if (x_ucPGNDP == "")
					{
						sRecord.ucPGNDP = 0xff;
					}
					else
					{
						sRecord.ucPGNDP = Convert.ToByte(query[0].ucPGNDP.ToString());
					}
					//ucSPNStartByteInPGN
					if (x_ucSPNStartByteInPGN == "")
					{
						sRecord.ucSPNStartByteInPGN = 0xff;
					}
					else
					{
						sRecord.ucSPNStartByteInPGN = Convert.ToByte(query[0].ucSPNStartByteInPGN.ToString());
					}
					//ucSPNStartBitInPGN
					if (x_ucSPNStartBitInPGN == "")
					{
						sRecord.ucSPNStartBitInPGN = 0xff;
					}
					else
					{
						sRecord.ucSPNStartBitInPGN = Convert.ToByte(query[0].ucSPNStartBitInPGN.ToString());
					}
					//ulSPN 
					if (x_ulSPN == "")
					{
						sRecord.ulSPN = 0xffffffff;
					}
					else
					{
						sRecord.ulSPN = Convert.ToUInt32(query[0].ulSPN.ToString());
					}
					//ulSLOTID 
					if (x_ulSLOTID == "")
					{
						sRecord.ulSLOTID = 0xffffffff;
					}
					else
					{
						sRecord.ulSLOTID = Convert.ToUInt32(query[0].ulSLOTID.ToString());
					}
					sRecord.szPGNLabel = query[0].szPGNLabel.ToString();
					sRecord.szPGNAcronym = query[0].szPGNAcronym.ToString();
					sRecord.szPGNDescription = query[0].szPGNDescription.ToString();
					sRecord.szPGNPF = query[0].szPGNPF.ToString();
					sRecord.szPGNPS = query[0].szPGNPS.ToString();
					sRecord.szPGNMultipacket = query[0].szPGNMultipacket.ToString();
					sRecord.szPGNTransmissionRate = query[0].szPGNTransmissionRate.ToString();
					sRecord.szPGNDataLength = query[0].szPGNDataLength.ToString();
					sRecord.szPGNDefaultPriority = query[0].szPGNDefaultPriority.ToString();
					sRecord.szPGNReference = query[0].szPGNReference.ToString();
					sRecord.szSPNName = query[0].szSPNName.ToString();
					sRecord.szSPNDescription = query[0].szSPNDescription.ToString();
					sRecord.szSPNLength = query[0].szSPNLength.ToString();
					sRecord.szSPNResolution = query[0].szSPNResolution.ToString();
					sRecord.szSPNOffset = query[0].szSPNOffset.ToString();
					sRecord.szSPNDataRange = query[0].szSPNDataRange.ToString();
					sRecord.szSPNOperationalRange = query[0].szSPNOperationalRange.ToString();
					sRecord.szSPNUnits = query[0].szSPNUnits.ToString();
					sRecord.szSLOTName = query[0].szSLOTName.ToString();
					sRecord.szSPNType = query[0].szSPNType.ToString();
					sRecord.szSPNReference = query[0].szSPNReference.ToString();
					sRecord.szSPNDocument = query[0].szSPNDocument.ToString();
					sRecord.szPGNDocument = query[0].szPGNDocument.ToString();

					return true;
				}

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

			return false;
		}

		/// <summary>
		/// Loads the one slot row whose ulSLOTID matches, copying all fifteen fields including the
		/// three _DA strings. Returns false when the ID is absent or SQLite fails.
		/// </summary>
		public bool ReadJ1939DatabaseSLOTRecordBySLOTID(uint ulSLOTID, out J1939DatabaseSLOTRecord sRecord)
		{
			sRecord = new J1939DatabaseSLOTRecord(0);

			// Only the first matching row is used if the ID appears more than once.
			var database_command = string.Format("SELECT * FROM J1939_Slot_Table WHERE ulSLOTID={0}", ulSLOTID.ToString());

			try
			{
				var query = QueryRecords<J1939DatabaseSLOTRecord>(database_command);

				if (query.Count > 0)
				{
					// A NULL in any text column makes its ToString() throw NullReferenceException,
					// which is not caught here.
					sRecord.ulSLOTID = Convert.ToUInt32(query[0].ulSLOTID.ToString());
					sRecord.szSLOTName = query[0].szSLOTName.ToString();
					sRecord.szSLOTType = query[0].szSLOTType.ToString();
					sRecord.dBitRes = Convert.ToDouble(query[0].dBitRes.ToString());
					sRecord.szUnitsMetric = query[0].szUnitsMetric.ToString();
					sRecord.szUnitsEnglish = query[0].szUnitsEnglish.ToString();
					sRecord.dMultiplyMetEng = Convert.ToDouble(query[0].dMultiplyMetEng.ToString());
					sRecord.dLowRangeAndOffset = Convert.ToDouble(query[0].dLowRangeAndOffset.ToString());
					sRecord.dHighRange = Convert.ToDouble(query[0].dHighRange.ToString());
					sRecord.ulLength = Convert.ToUInt32(query[0].ulLength.ToString());
					sRecord.szBitOrBytes = query[0].szBitOrBytes.ToString();
					sRecord.szParamType = query[0].szParamType.ToString();
					sRecord.szScaling_DA = query[0].szScaling_DA.ToString();
					sRecord.szRange_DA = query[0].szRange_DA.ToString();
					sRecord.szLength_DA = query[0].szLength_DA.ToString();

					return true;
				}

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

			return false;
		}
		/// <summary>
		/// Reads the whole slot table into an array trimmed to the row count, with the same
		/// contract as the SPN-per-PGN read. The capacity here is 750, and an empty table returns
		/// false with the untrimmed array.
		/// </summary>
		public bool ReadAllJ1939DatabaseSLOTRecords(out J1939DatabaseSLOTRecord[] sSLOTList)
		{
			int j;

			// Pre-built slots keep the (0) defaults, with dBitRes and dMultiplyMetEng at 1, for
			// any field the loop does not set.
			sSLOTList = new J1939DatabaseSLOTRecord[750];

			for (int i = 0; i < sSLOTList.Length; i++)
			{
				sSLOTList[i] = new J1939DatabaseSLOTRecord(0);
			}

			var database_command = string.Format("SELECT * FROM J1939_Slot_Table");

			try
			{
				var query = QueryRecords<J1939DatabaseSLOTRecord>(database_command);

				// Rows come back in whatever order SQLite returns them, since the query has no
				// ORDER BY.
				for (j = 0; j < query.Count; j++)
				{
					// Twelve of the fifteen fields are copied; szScaling_DA, szRange_DA and
					// szLength_DA keep the "" from the constructor, unlike the single-record read.
					sSLOTList[j].ulSLOTID = Convert.ToUInt32(query[j].ulSLOTID.ToString());
					sSLOTList[j].szSLOTName = query[j].szSLOTName.ToString();
					sSLOTList[j].szSLOTType = query[j].szSLOTType.ToString();
					sSLOTList[j].dBitRes = Convert.ToDouble(query[j].dBitRes.ToString());
					sSLOTList[j].szUnitsMetric = query[j].szUnitsMetric.ToString();
					sSLOTList[j].szUnitsEnglish = query[j].szUnitsEnglish.ToString();
					sSLOTList[j].dMultiplyMetEng = Convert.ToDouble(query[j].dMultiplyMetEng.ToString());
					sSLOTList[j].dLowRangeAndOffset = Convert.ToDouble(query[j].dLowRangeAndOffset.ToString());
					sSLOTList[j].dHighRange = Convert.ToDouble(query[j].dHighRange.ToString());
					sSLOTList[j].ulLength = Convert.ToUInt32(query[j].ulLength.ToString());
					sSLOTList[j].szBitOrBytes = query[j].szBitOrBytes.ToString();
					sSLOTList[j].szParamType = query[j].szParamType.ToString();
				}

				//resize array
				if (j > 0)
				{
					// For example, 612 rows produce a 612-element array.
					Array.Resize<J1939DatabaseSLOTRecord>(ref sSLOTList, j);
					return true;
				}
				return false;

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

		}

		/// <summary>
		/// Returns the value-to-text rows for one SPN in an array trimmed to the row count. Returns
		/// false with the untrimmed array when the SPN has none.
		/// </summary>
		public bool ReadJ1939DatabaseBINARYRecordsBySPN(uint ulSPN, out J1939DatabaseBINARYRecord[] sRecordArray)
		{
			int i;

			// Holds up to 1024 rows for one SPN. i is reused as the row counter after this fill
			// loop, so its last value gives the trimmed length.
			sRecordArray = new J1939DatabaseBINARYRecord[1024];

			for (i = 0; i < sRecordArray.Length; i++)
			{
				sRecordArray[i] = new J1939DatabaseBINARYRecord(0);
			}

			// No ORDER BY, so the rows keep SQLite's return order; callers that need value order
			// can sort with the struct's CompareTo.
			var database_command = string.Format("SELECT * FROM J1939_BINARY_Database_Table where ulSPN={0}", ulSPN.ToString());

			try
			{
				var query = QueryRecords<J1939DatabaseBINARYRecord>(database_command);

				for (i = 0; i < query.Count; i++)
				{
					// bInUse is never set here, so every returned entry keeps false from the
					// constructor.
					sRecordArray[i].ulSPN = Convert.ToUInt32(query[i].ulSPN.ToString());
					sRecordArray[i].ulValue = Convert.ToUInt32(query[i].ulValue.ToString());
					sRecordArray[i].szValue = query[i].szValue.ToString();
				}

				//resize array
				if (i > 0)
				{
					// i equals query.Count here, since the loop above ran to completion.
					Array.Resize<J1939DatabaseBINARYRecord>(ref sRecordArray, i);
					return true;
				}
				return false;

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;

				vtdbex_message = vtdbex.Message;

				return false;
			}

		}

		/// <summary>
		/// Opens the database file with the key, writes the target version into user_version, and
		/// on success fills szMessage and szVersion for display. On SQLiteException it returns
		/// false with the SQLite message in szMessage and an empty szVersion.
		/// </summary>
		public bool OpenProgramDatabase(string szDBFileName, out string szMessage, out string szVersion)
		{
			szMessage = "";
			szVersion = "";

			try
			{
				// The second argument, true, asks sqlite-net to store DateTime values as ticks;
				// the third is the key applied to the file.
				SQLite.SQLiteConnectionString vtdb_connection_string = new SQLite.SQLiteConnectionString(szDBFileName, true, m_szDatabaseKey);

				m_dbConnection = new SQLite.SQLiteConnection(vtdb_connection_string);

				m_dbConnection.ExecuteScalar<Int32>(string.Format("PRAGMA user_version = {0}", _kTargetDBArtifactsVersion));
			}
			catch (SQLite.SQLiteException vtdbex)
			{
				// m_dbConnection may already be assigned when a later step throws; the false
				// return is the only sign of failure.
				szMessage = vtdbex.Message;
				return false;
			}

			// The message carries a CRLF so the file name appears on its own line.
			szMessage = string.Format("Database opened\r\n{0}", szDBFileName);
			// LibVersionNumber is the SQLite library's integer version, and the result reads as
			// "SQLite <number> Artifacts v1".
			szVersion = string.Format("SQLite {0} Artifacts v{1}", m_dbConnection.LibVersionNumber, _kTargetDBArtifactsVersion);

			return true;
		}

		/// <summary>
		/// Closes the shared connection. It returns false only for an SQLiteException, and
		/// m_dbConnection keeps its reference either way.
		/// </summary>
		public bool CloseProgramDatabase()
		{
			try
			{
				// Throws NullReferenceException, which is not caught, if the database was never
				// opened.
				m_dbConnection.Close();
			}
			catch (SQLite.SQLiteException vtdbex)
			{
				var dtbex_message = vtdbex.Message;

				return false;
			}

			return true;
		}

		/// <summary>
		/// Looks up the SAE description for a J2012 code, choosing the table by the code's first
		/// letter. It returns true only when exactly one row matches; a code matching two rows
		/// returns false while szDescription holds the second row's text.
		/// </summary>
		public bool ReadJ2012DatabaseDescriptionRecordsByCode(string szJ2012Code, out string szDescription)
		{
			int i;

			szDescription = "";
			var database_command = "";

			//spn, pid, preamble
			if (string.Compare(szJ2012Code, "") == 0)
			{
				// Empty input is refused before Substring, which would throw on an empty string.
				return false;
			}

			else if (szJ2012Code.Substring(0, 1).ToUpper() == "S")
			{
				// "S" and "P" codes, tested without regard to case, share one table keyed by
				// ulJ2012Code; "H" codes use the preamble table keyed by ulRow.
				database_command = "SELECT szSAEDescription FROM J2012_SPN_or_PID_Descriptions_Table WHERE ulJ2012Code=?";
			}
			else if (szJ2012Code.Substring(0, 1).ToUpper() == "H")
			{
				database_command = "SELECT szSAEDescription FROM J2012_PreambleIDs_Table WHERE ulRow=?";
			}
			else if (szJ2012Code.Substring(0, 1).ToUpper() == "P")
			{
				database_command = "SELECT szSAEDescription FROM J2012_SPN_or_PID_Descriptions_Table WHERE ulJ2012Code=?";
			}
			else
			{
				// Any other first letter returns false with an empty description.
				return false;
			}

			try
			{
				// The full code, prefix letter included, is bound as text to the single ?
				// placeholder.
				var query = QueryRecords<DatabaseDescription>(database_command, szJ2012Code);

				for (i = 0; i < query.Count; i++)
				{
					// Each pass overwrites szDescription, so after the loop it holds the last
					// row's text.
					szDescription = query[i].szSAEDescription.ToString();
				}

				if (i == 1)
				{
					return true;
				}

			}
			catch (SQLite.SQLiteException vtdbex)
			{
				string vtdbex_message;
				vtdbex_message = vtdbex.Message;
				return false;
			}

			// Reached for zero rows or more than one.
			return false;
		}

		/// <summary>
		/// One J1939 parameter row: the PGN's transport attributes followed by where one SPN sits
		/// inside it. QueryRecords fills it by matching result column names to these property
		/// names, and the read methods copy it field by field.
		/// </summary>
		public struct J1939DatabasePGNSPNRecord : IComparable
		{
			public uint ulRow { get; set; }
			public uint ulPGN { get; set; }
			public string szPGNLabel { get; set; }
			public string szPGNAcronym { get; set; }
			public string szPGNDescription { get; set; }
			public byte ucPGNEDP { get; set; }
			public byte ucPGNDP { get; set; }
			public string szPGNPF { get; set; }
			public string szPGNPS { get; set; }
			public string szPGNMultipacket { get; set; }
			public string szPGNTransmissionRate { get; set; }
			public string szPGNDataLength { get; set; }
			public string szPGNDefaultPriority { get; set; }
			public string szPGNReference { get; set; }
			public byte ucSPNStartByteInPGN { get; set; }
			public byte ucSPNStartBitInPGN { get; set; }
			public uint ulSPN { get; set; }
			public string szSPNName { get; set; }
			public string szSPNDescription { get; set; }
			public string szSPNLength { get; set; }
			public string szSPNResolution { get; set; }
			public string szSPNOffset { get; set; }
			public string szSPNDataRange { get; set; }
			public string szSPNOperationalRange { get; set; }
			public string szSPNUnits { get; set; }
			public uint ulSLOTID { get; set; }
			public string szSLOTName { get; set; }
			public string szSPNType { get; set; }
			public string szSPNReference { get; set; }
			public string szSPNDocument { get; set; }
			public string szPGNDocument { get; set; }

			/// <summary>
			/// The parameter is ignored; calling with (0) runs these assignments, whereas new
			/// J1939DatabasePGNSPNRecord() and QueryRecords' new T() leave every field 0 or null.
			/// </summary>
			public J1939DatabasePGNSPNRecord(int iUnused = 0) : this()
			{
				ulRow = 0;
				// PGN and SPN start at 0xffffffff while the other numbers start at 0.
				ulPGN = 0xffffffff;
				szPGNLabel = "";
				szPGNAcronym = "";
				szPGNDescription = "";
				ucPGNEDP = 0;
				ucPGNDP = 0;
				szPGNPF = "";
				szPGNPS = "";
				szPGNMultipacket = "";
				szPGNTransmissionRate = "";
				szPGNDataLength = "";
				szPGNDefaultPriority = "";
				szPGNReference = "";
				ucSPNStartByteInPGN = 0;
				ucSPNStartBitInPGN = 0;
				ulSPN = 0xffffffff;
				szSPNName = "";
				szSPNDescription = "";
				szSPNLength = "";
				szSPNResolution = "";
				szSPNOffset = "";
				szSPNDataRange = "";
				szSPNOperationalRange = "";
				szSPNUnits = "";
				ulSLOTID = 0;
				szSLOTName = "";
				szSPNType = "";
				szSPNReference = "";
				szSPNDocument = "";
				szPGNDocument = "";
			}

			/// <summary>
			/// Orders by PGN and then SPN, both ascending, so the record for PGN 61444, SPN 190
			/// sorts before PGN 61444, SPN 513. Anything that is not this struct compares equal.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (obj is J1939DatabasePGNSPNRecord)
				{
					J1939DatabasePGNSPNRecord left = this;
					J1939DatabasePGNSPNRecord right = (J1939DatabasePGNSPNRecord)obj;

					if (left.ulPGN > right.ulPGN)
					{
						return 1;
					}
					if (left.ulPGN < right.ulPGN)
					{
						return -1;
					}
					if (left.ulSPN > right.ulSPN)
					{
						return 1;
					}
					if (left.ulSPN < right.ulSPN)
					{
						return -1;
					}
					return 0;
				}
				return 0;
			}
		}

		/// <summary>
		/// One J1587 PID or sub-PID row. It is both the target of QueryRecords and the record
		/// handed to callers. The query-facing properties szPIDDescription and SubPIDDesc are
		/// copied into szPIDDesc and szSubPIDDesc by the read methods.
		/// </summary>
		public struct J1587DatabasePIDRecord : IComparable
		{
			public bool bInUse { get; set; }
			public int iNumPIDs { get; set; }
			public uint ulRow { get; set; }
			public uint ulPID { get; set; }
			public string szPIDType { get; set; }
			public string szPIDName { get; set; }
			public byte ucPIDLength { get; set; }
			public string szSignType { get; set; }
			public double dBitRes { get; set; }
			public double dMultiplyMetEng { get; set; }
			public double dLowRangeAndOffset { get; set; }
			public double dHighRange { get; set; }
			public string szUnitsMetric { get; set; }
			public string szUnitsEnglish { get; set; }
			public byte ucSubPIDCount { get; set; }
			/// <summary>
			/// Holds the description the read methods return to callers.
			/// </summary>
			public string szPIDDesc { get; set; }
			/// <summary>
			/// Receives the raw szPIDDescription result column from queries.
			/// </summary>
			public string szPIDDescription { get; set; }
			public uint ulSubPID { get; set; }
			public byte ucStartByte { get; set; }
			public byte ucStartBit { get; set; }
			public byte ucLenBits { get; set; }
			public string szSubPIDDesc { get; set; }
			/// <summary>
			/// Receives the SubPIDDesc result column that GetAllJ1587DatabaseRecords selects.
			/// </summary>
			public string SubPIDDesc { get; set; }

			/// <summary>
			/// The ignored parameter makes this constructor run; PID and sub-PID start at
			/// 0xffffffff, bInUse at false.
			/// </summary>
			public J1587DatabasePIDRecord(int iUnused = 0) : this()
			{
				bInUse = false;
				iNumPIDs = 0;
				ulRow = 0;
				ulPID = 0xffffffff;
				szPIDType = "";
				szPIDName = "";
				szPIDDesc = "";
				szPIDDescription = "";
				ucPIDLength = 0;
				szSignType = "";
				dBitRes = 0;
				dMultiplyMetEng = 0;
				dLowRangeAndOffset = 0;
				dHighRange = 0;
				szUnitsMetric = "";
				szUnitsEnglish = "";
				ucSubPIDCount = 0;
				ulSubPID = 0xffffffff;
				ucStartByte = 0;
				ucStartBit = 0;
				ucLenBits = 0;
				szSubPIDDesc = "";
				SubPIDDesc = "";
			}

			/// <summary>
			/// Sorts in-use entries ahead of unused ones, then in-use entries by ascending PID. Two
			/// unused entries compare equal whatever their PIDs, and a non-matching type also gives
			/// 0.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (obj is J1587DatabasePIDRecord)
				{
					J1587DatabasePIDRecord left = this;
					J1587DatabasePIDRecord right = (J1587DatabasePIDRecord)obj;

					if (!left.bInUse && !right.bInUse)
					{
						return 0;
					}
					if (left.bInUse && !right.bInUse)
					{
						return -1;
					}
					if (!left.bInUse && right.bInUse)
					{
						return 1;
					}
					if (left.ulPID > right.ulPID)
					{
						return 1;
					}
					if (left.ulPID < right.ulPID)
					{
						return -1;
					}
					if (left.ulPID > right.ulPID)
					{
						return 1;
					}
					if (left.ulPID < right.ulPID)
					{
						return -1;
					}
					return 0;
				}
				return 0;
			}
		}

		/// <summary>
		/// One J1587 binary-value row: a PID, sub-PID and raw value paired with its text, bInUse
		/// marking live entries.
		/// </summary>
		public struct J1587DatabaseBinaryRecord : IComparable
		{
			public bool bInUse { get; set; }
			public int iNumPIDs { get; set; }
			public uint ulRow { get; set; }
			public uint ulPID { get; set; }
			public uint ulSubPID { get; set; }
			public uint ulValue { get; set; }
			public string szBINDesc { get; set; }

			/// <summary>
			/// Unlike the PID record, ulSubPID starts at 0 here, not 0xffffffff.
			/// </summary>
			public J1587DatabaseBinaryRecord(int iUnused = 0) : this()
			{
				bInUse = false;
				iNumPIDs = 0;
				ulRow = 0;
				ulPID = 0xffffffff;
				ulSubPID = 0;
				ulValue = 0;
				szBINDesc = "";
			}

			/// <summary>
			/// Puts in-use entries first and sorts them by PID only, so records of the same PID
			/// with different values compare equal.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (obj is J1587DatabaseBinaryRecord)
				{
					J1587DatabaseBinaryRecord left = this;
					J1587DatabaseBinaryRecord right = (J1587DatabaseBinaryRecord)obj;

					if (!left.bInUse && !right.bInUse)
					{
						return 0;
					}
					if (left.bInUse && !right.bInUse)
					{
						return -1;
					}
					if (!left.bInUse && right.bInUse)
					{
						return 1;
					}
					if (left.ulPID > right.ulPID)
					{
						return 1;
					}
					if (left.ulPID < right.ulPID)
					{
						return -1;
					}
					if (left.ulPID > right.ulPID)
					{
						return 1;
					}
					if (left.ulPID < right.ulPID)
					{
						return -1;
					}
					return 0;
				}
				return 0;
			}
		}

		/// <summary>
		/// Describes where a sub-PID's bits sit in a PID's data: start byte, start bit and length
		/// in bits.
		/// </summary>
		public struct J1587DatabaseSubPIDRecord : IComparable
		{
			public bool bInUse { get; set; }
			public int iNumPIDs { get; set; }
			public uint ulRow { get; set; }
			public uint ulPID { get; set; }
			public uint ulSubPID { get; set; }
			public byte ucStartByte { get; set; }
			public byte ucStartBit { get; set; }
			public byte ucLenBits { get; set; }
			public string szSubPIDDesc { get; set; }

			public J1587DatabaseSubPIDRecord(int iUnused = 0) : this()
			{
				bInUse = false;
				iNumPIDs = 0;
				ulRow = 0;
				ulPID = 0xffffffff;
				ulSubPID = 0;
				ucStartByte = 0;
				ucStartBit = 0;
				ucLenBits = 0;
				szSubPIDDesc = "";
			}

			/// <summary>
			/// Uses the same ordering as the binary record: in-use first, then PID ascending.
			/// Sub-PID does not take part.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (obj is J1587DatabaseSubPIDRecord)
				{
					J1587DatabaseSubPIDRecord left = this;
					J1587DatabaseSubPIDRecord right = (J1587DatabaseSubPIDRecord)obj;

					if (!left.bInUse && !right.bInUse)
					{
						return 0;
					}
					if (left.bInUse && !right.bInUse)
					{
						return -1;
					}
					if (!left.bInUse && right.bInUse)
					{
						return 1;
					}
					if (left.ulPID > right.ulPID)
					{
						return 1;
					}
					if (left.ulPID < right.ulPID)
					{
						return -1;
					}
					if (left.ulPID > right.ulPID)
					{
						return 1;
					}
					if (left.ulPID < right.ulPID)
					{
						return -1;
					}
					return 0;
				}
				return 0;
			}
		}

		/// <summary>
		/// One J1939 slot row: how a raw parameter is scaled, offset, bounded and labelled with
		/// units. It has no CompareTo, so arrays of it cannot be sorted through IComparable.
		/// </summary>
		public struct J1939DatabaseSLOTRecord
		{
			public uint ulSLOTID { get; set; }
			public string szSLOTName { get; set; }
			public string szSLOTType { get; set; }
			public double dBitRes { get; set; }
			public string szUnitsMetric { get; set; }
			public string szUnitsEnglish { get; set; }
			public double dMultiplyMetEng { get; set; }
			public double dLowRangeAndOffset { get; set; }
			public double dHighRange { get; set; }
			public uint ulLength { get; set; }
			public string szBitOrBytes { get; set; }
			public string szParamType { get; set; }
			public string szScaling_DA { get; set; }
			public string szRange_DA { get; set; }
			public string szLength_DA { get; set; }

			public J1939DatabaseSLOTRecord(int iUnused = 0) : this()
			{
				ulSLOTID = 0;
				szSLOTName = "";
				szSLOTType = "";
				// The bit resolution and the metric-to-English multiplier default to 1, not 0 like
				// the other numbers.
				dBitRes = 1;
				szUnitsMetric = "";
				szUnitsEnglish = "";
				dMultiplyMetEng = 1;
				dLowRangeAndOffset = 0;
				dHighRange = 0;
				ulLength = 0;
				szBitOrBytes = "";
				szParamType = "";
				szScaling_DA = "";
				szRange_DA = "";
				szLength_DA = "";
			}
		}

		/// <summary>
		/// Receives single-column description queries. The J2012 lookups fill szSAEDescription and
		/// the PID lookup fills szPIDDescription; the other property stays null.
		/// </summary>
		public struct DatabaseDescription
		{
			public string szSAEDescription { get; set; }
			public string szPIDDescription { get; set; }
		}

		/// <summary>
		/// One J1939 binary-value row: a raw value of an SPN and the text that names it.
		/// </summary>
		public struct J1939DatabaseBINARYRecord : IComparable
		{
			public bool bInUse { get; set; }
			public uint ulSPN { get; set; }
			public uint ulValue { get; set; }
			public string szValue { get; set; }

			public J1939DatabaseBINARYRecord(int iUnused = 0) : this()
			{
				bInUse = false;
				ulSPN = 0;
				ulValue = 0;
				// szValue starts as null, not "", unlike the text fields of the other records.
				szValue = null;
			}

			/// <summary>
			/// Puts in-use entries first, then orders them by SPN and then by raw value. For SPN 1
			/// the value 2 sorts before 3.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (obj is J1939DatabaseBINARYRecord)
				{
					J1939DatabaseBINARYRecord left = this;
					J1939DatabaseBINARYRecord right = (J1939DatabaseBINARYRecord)obj;

					if (!left.bInUse && !right.bInUse)
					{
						return 0;
					}
					if (left.bInUse && !right.bInUse)
					{
						return -1;
					}
					if (!left.bInUse && right.bInUse)
					{
						return 1;
					}
					if (left.ulSPN > right.ulSPN)
					{
						return 1;
					}
					if (left.ulSPN < right.ulSPN)
					{
						return -1;
					}
					if (left.ulValue > right.ulValue)
					{
						return 1;
					}
					if (left.ulValue < right.ulValue)
					{
						return -1;
					}
					return 0;
				}
				return 0;
			}
		}

		/// <summary>
		/// Numeric codes for whether a J1587 value is signed.
		/// </summary>
		public enum eJ1587DataSignedType : int
		{
			eUnused = 0,
			eSigned = 1,
			eUnsigned = 2,
		}

		/// <summary>
		/// Kinds of J1587 parameter; 0 is reserved for unused.
		/// </summary>
		public enum eJ1587ParamType : int
		{
			eUnused = 0,
			eBinary = 1,
			eNumeric = 2,
			eASCII = 3,
			eSpecial = 4,
			eIgnore = 5,
		}

		/// <summary>
		/// Kinds of J1939 parameter; value 4 is the combined binary-numeric kind, unlike the J1587
		/// list where 4 is special.
		/// </summary>
		public enum eJ1939ParamType : int
		{
			eUnused = 0,
			eBinary = 1,
			eNumeric = 2,
			eASCII = 3,
			eBinaryNumeric = 4,
			eIgnore = 5,
		}
	}
}
