-- The parameter database that DatabaseClass reads (plain SQLite, no cipher).
-- Build: sqlite3 database.db < database.sql
-- Only the tables and columns DatabaseClass queries, and only the rows the app's jobs,
-- tests and the sample vehicle use. DatabaseClass filters some tables on PGN/SPN/PID and
-- reads or joins them on ulPGN/ulSPN/ulPID: the short names are generated from the long ones.
-- Text columns are never NULL (DatabaseClass calls ToString() on each of them).

CREATE TABLE J1939_Slot_Table (
  ulSLOTID INTEGER PRIMARY KEY, szSLOTName TEXT NOT NULL DEFAULT '', szSLOTType TEXT NOT NULL DEFAULT '',
  dBitRes REAL NOT NULL, szUnitsMetric TEXT NOT NULL DEFAULT '', szUnitsEnglish TEXT NOT NULL DEFAULT '',
  dMultiplyMetEng REAL NOT NULL, dLowRangeAndOffset REAL NOT NULL, dHighRange REAL NOT NULL,
  ulLength INTEGER NOT NULL, szBitOrBytes TEXT NOT NULL DEFAULT '', szParamType TEXT NOT NULL DEFAULT '',
  szScaling_DA TEXT NOT NULL DEFAULT '', szRange_DA TEXT NOT NULL DEFAULT '', szLength_DA TEXT NOT NULL DEFAULT '');

CREATE TABLE J1939_Database_Table (
  ulRow INTEGER PRIMARY KEY, ulPGN INTEGER NOT NULL,
  szPGNLabel TEXT NOT NULL DEFAULT '', szPGNAcronym TEXT NOT NULL DEFAULT '', szPGNDescription TEXT NOT NULL DEFAULT '',
  ucPGNEDP INTEGER NOT NULL DEFAULT 0, ucPGNDP INTEGER NOT NULL DEFAULT 0,
  szPGNPF TEXT NOT NULL DEFAULT '', szPGNPS TEXT NOT NULL DEFAULT '', szPGNMultipacket TEXT NOT NULL DEFAULT '',
  szPGNTransmissionRate TEXT NOT NULL DEFAULT '', szPGNDataLength TEXT NOT NULL DEFAULT '',
  szPGNDefaultPriority TEXT NOT NULL DEFAULT '', szPGNReference TEXT NOT NULL DEFAULT '',
  ucSPNStartByteInPGN INTEGER NOT NULL, ucSPNStartBitInPGN INTEGER NOT NULL, ulSPN INTEGER NOT NULL,
  szSPNName TEXT NOT NULL DEFAULT '', szSPNDescription TEXT NOT NULL DEFAULT '', szSPNLength TEXT NOT NULL DEFAULT '',
  szSPNResolution TEXT NOT NULL DEFAULT '', szSPNOffset TEXT NOT NULL DEFAULT '', szSPNDataRange TEXT NOT NULL DEFAULT '',
  szSPNOperationalRange TEXT NOT NULL DEFAULT '', szSPNUnits TEXT NOT NULL DEFAULT '',
  ulSLOTID INTEGER NOT NULL, szSLOTName TEXT NOT NULL DEFAULT '', szSPNType TEXT NOT NULL DEFAULT '',
  szSPNReference TEXT NOT NULL DEFAULT '', szSPNDocument TEXT NOT NULL DEFAULT '', szPGNDocument TEXT NOT NULL DEFAULT '',
  PGN INTEGER GENERATED ALWAYS AS (ulPGN) VIRTUAL, SPN INTEGER GENERATED ALWAYS AS (ulSPN) VIRTUAL);

CREATE TABLE J1939_BINARY_Database_Table (ulSPN INTEGER NOT NULL, ulValue INTEGER NOT NULL, szValue TEXT NOT NULL DEFAULT '');

CREATE TABLE J1587_PID_Table (
  ulRow INTEGER PRIMARY KEY, ulPID INTEGER NOT NULL, szPIDType TEXT NOT NULL DEFAULT '', szPIDName TEXT NOT NULL DEFAULT '',
  ucPIDLength INTEGER NOT NULL, szSignType TEXT NOT NULL DEFAULT '', dBitRes REAL NOT NULL, dMultiplyMetEng REAL NOT NULL,
  dLowRangeAndOffset REAL NOT NULL, dHighRange REAL NOT NULL, szUnitsMetric TEXT NOT NULL DEFAULT '',
  szUnitsEnglish TEXT NOT NULL DEFAULT '', ucSubPIDCount INTEGER NOT NULL DEFAULT 0,
  PID INTEGER GENERATED ALWAYS AS (ulPID) VIRTUAL);

CREATE TABLE PID_Number_Table (ulPID INTEGER PRIMARY KEY, szPIDDescription TEXT NOT NULL DEFAULT '',
  PID INTEGER GENERATED ALWAYS AS (ulPID) VIRTUAL);

CREATE TABLE J1587_Database_Table (ucRow INTEGER PRIMARY KEY, ulPID INTEGER NOT NULL, ulSubPID INTEGER NOT NULL DEFAULT 0,
  ucStartByte INTEGER NOT NULL DEFAULT 0, ucStartBit INTEGER NOT NULL DEFAULT 0, ucLenBits INTEGER NOT NULL DEFAULT 0,
  SubPIDDesc TEXT NOT NULL DEFAULT '');
CREATE TABLE Sub_PID_Table (ulSubPID INTEGER PRIMARY KEY, szSubPIDDescription TEXT NOT NULL DEFAULT '');
CREATE TABLE J1587_BINARY_Database_Table (ucRow INTEGER PRIMARY KEY, ulPID INTEGER NOT NULL, ulSubPID INTEGER NOT NULL DEFAULT 0,
  ulValue INTEGER NOT NULL, szBINDesc TEXT NOT NULL DEFAULT '');

CREATE TABLE J2012_SPN_or_PID_Descriptions_Table (ulJ2012Code TEXT NOT NULL, szSAEDescription TEXT NOT NULL DEFAULT '');
CREATE TABLE J2012_PreambleIDs_Table (ulRow TEXT NOT NULL, szSAEDescription TEXT NOT NULL DEFAULT '');

-- SLOTs: value(metric) = raw * dBitRes + dLowRangeAndOffset; English = metric * dMultiplyMetEng (temperatures: C * 1.8 + 32)
INSERT INTO J1939_Slot_Table (ulSLOTID, szSLOTName, szSLOTType, dBitRes, szUnitsMetric, szUnitsEnglish, dMultiplyMetEng, dLowRangeAndOffset, dHighRange, ulLength, szBitOrBytes, szParamType) VALUES
  (1, 'SAEsp01', 'Speed - Rotational', 0.125, 'rpm', 'rpm', 1, 0, 8031.875, 2, 'Bytes', 'Numeric'),
  (2, 'SAEtp01', 'Temperature', 1, '°C', '°F', 1.8, -40, 210, 1, 'Bytes', 'Numeric'),
  (3, 'SAEvs02', 'Velocity - Vehicle', 0.00390625, 'km/h', 'mph', 0.621371, 0, 250.996, 2, 'Bytes', 'Numeric'),
  (4, 'SAEfr01', 'Flow Rate - Fuel', 0.05, 'L/h', 'gal/h', 0.264172, 0, 3212.75, 2, 'Bytes', 'Numeric'),
  (5, 'SAEfe01', 'Fuel Economy', 0.001953125, 'km/L', 'mpg', 2.352145, 0, 125.5, 2, 'Bytes', 'Numeric'),
  (6, 'SAEds03', 'Distance', 0.125, 'km', 'mi', 0.621371, 0, 526385151.875, 4, 'Bytes', 'Numeric'),
  (7, 'SAEds06', 'Distance - High Resolution', 5, 'm', 'mi', 0.000621371, 0, 21055406000, 4, 'Bytes', 'Numeric'),
  (8, 'SAEtm02', 'Time', 0.05, 'h', 'h', 1, 0, 210554060.75, 4, 'Bytes', 'Numeric'),
  (9, 'SAEpc03', 'Percent', 0.4, '%', '%', 1, 0, 100, 1, 'Bytes', 'Numeric');

-- SPNs: start byte and bit are 1-based as the standard writes them ("4.1" = byte 4, bit 1)
INSERT INTO J1939_Database_Table (ulRow, ulPGN, szPGNLabel, szPGNAcronym, szPGNDescription, ucSPNStartByteInPGN, ucSPNStartBitInPGN, ulSPN, szSPNName, szSPNDescription, szSPNLength, szSPNResolution, szSPNOffset, szSPNDataRange, szSPNUnits, ulSLOTID, szSLOTName) VALUES
  (1, 61444, 'Electronic Engine Controller 1', 'EEC1', 'Engine related parameters', 4, 1, 190, 'Engine Speed', 'Actual engine speed', '2 bytes', '0.125 rpm/bit', '0', '0 to 8,031.875 rpm', 'rpm', 1, 'SAEsp01'),
  (2, 65262, 'Engine Temperature 1', 'ET1', 'Engine temperatures', 1, 1, 110, 'Engine Coolant Temperature', 'Temperature of liquid found in engine cooling system', '1 byte', '1 deg C/bit', '-40 deg C', '-40 to 210 deg C', 'deg C', 2, 'SAEtp01'),
  (3, 65265, 'Cruise Control/Vehicle Speed 1', 'CCVS1', 'Cruise control and vehicle speed', 2, 1, 84, 'Wheel-Based Vehicle Speed', 'Wheel-based vehicle speed', '2 bytes', '1/256 km/h per bit', '0', '0 to 250.996 km/h', 'km/h', 3, 'SAEvs02'),
  (4, 65266, 'Fuel Economy (Liquid)', 'LFE1', 'Fuel rate and economy', 1, 1, 183, 'Engine Fuel Rate', 'Amount of fuel consumed by engine per unit of time', '2 bytes', '0.05 L/h per bit', '0', '0 to 3,212.75 L/h', 'L/h', 4, 'SAEfr01'),
  (5, 65266, 'Fuel Economy (Liquid)', 'LFE1', 'Fuel rate and economy', 3, 1, 184, 'Engine Instantaneous Fuel Economy', 'Current fuel economy at current vehicle velocity', '2 bytes', '1/512 km/L per bit', '0', '0 to 125.5 km/L', 'km/L', 5, 'SAEfe01'),
  (6, 65266, 'Fuel Economy (Liquid)', 'LFE1', 'Fuel rate and economy', 5, 1, 185, 'Engine Average Fuel Economy', 'Average of instantaneous fuel economy', '2 bytes', '1/512 km/L per bit', '0', '0 to 125.5 km/L', 'km/L', 5, 'SAEfe01'),
  (7, 65209, 'Trip Fuel Information (Liquid)', 'LTFI', 'Trip fuel information', 21, 1, 1006, 'Trip Drive Fuel Economy (Liquid)', 'Average fuel economy during the trip', '2 bytes', '1/512 km/L per bit', '0', '0 to 125.5 km/L', 'km/L', 5, 'SAEfe01'),
  (8, 65248, 'Vehicle Distance', 'VD', 'Vehicle distance', 5, 1, 245, 'Total Vehicle Distance', 'Accumulated distance travelled by vehicle during its operation', '4 bytes', '0.125 km/bit', '0', '0 to 526,385,151.9 km', 'km', 6, 'SAEds03'),
  (9, 65217, 'High Resolution Vehicle Distance', 'VDHR', 'High resolution vehicle distance', 1, 1, 917, 'High Resolution Total Vehicle Distance', 'Accumulated distance travelled by the vehicle during its operation', '4 bytes', '5 m/bit', '0', '0 to 21,055,406 km', 'm', 7, 'SAEds06'),
  (10, 65253, 'Engine Hours, Revolutions', 'HOURS', 'Engine hours and revolutions', 1, 1, 247, 'Engine Total Hours of Operation', 'Accumulated time of operation of engine', '4 bytes', '0.05 h/bit', '0', '0 to 210,554,060.75 h', 'h', 8, 'SAEtm02'),
  (11, 65110, 'Aftertreatment 1 Diesel Exhaust Fluid Tank 1 Information', 'AT1T1I', 'Diesel exhaust fluid tank information', 1, 1, 1761, 'Aftertreatment 1 Diesel Exhaust Fluid Tank Volume', 'Ratio of volume of diesel exhaust fluid to the total volume of the tank', '1 byte', '0.4 %/bit', '0', '0 to 100 %', '%', 9, 'SAEpc03'),
  (12, 65248, 'Vehicle Distance', 'VD', 'Vehicle distance', 1, 1, 244, 'Trip Distance', 'Distance travelled during all or part of a journey', '4 bytes', '0.125 km/bit', '0', '0 to 526,385,151.9 km', 'km', 6, 'SAEds03'),
  (13, 65110, 'Aftertreatment 1 Diesel Exhaust Fluid Tank 1 Information', 'AT1T1I', 'Diesel exhaust fluid tank information', 2, 1, 3031, 'Aftertreatment 1 Diesel Exhaust Fluid Tank Temperature 1', 'Temperature of the diesel exhaust fluid in the storage tank', '1 byte', '1 deg C/bit', '-40 deg C', '-40 to 210 deg C', 'deg C', 2, 'SAEtp01');

-- J1587 PIDs: value(metric) = raw * dBitRes + dLowRangeAndOffset; English = metric * dMultiplyMetEng (temperatures: C * 1.8 + 32)
INSERT INTO J1587_PID_Table (ulRow, ulPID, szPIDType, szPIDName, ucPIDLength, szSignType, dBitRes, dMultiplyMetEng, dLowRangeAndOffset, dHighRange, szUnitsMetric, szUnitsEnglish, ucSubPIDCount) VALUES
  (1, 84, 'Numeric', 'Road Speed', 1, 'Unsigned', 0.804672, 0.621371, 0, 205.19, 'km/h', 'mph', 0),
  (2, 110, 'Numeric', 'Engine Coolant Temperature', 1, 'Unsigned', 0.5555555555555556, 1.8, -17.77777777777778, 123.89, '°C', '°F', 0),
  (3, 190, 'Numeric', 'Engine Speed', 2, 'Unsigned', 0.25, 1, 0, 16383.75, 'rpm', 'rpm', 0),
  (4, 245, 'Numeric', 'Total Vehicle Distance', 4, 'Unsigned', 0.1609344, 0.621371, 0, 691207984.6, 'km', 'mi', 0),
  (5, 247, 'Numeric', 'Total Engine Hours', 4, 'Unsigned', 0.05, 1, 0, 214748364.8, 'h', 'h', 0);

INSERT INTO PID_Number_Table (ulPID, szPIDDescription) VALUES
  (84, 'Road Speed'),
  (110, 'Engine Coolant Temperature'),
  (190, 'Engine Speed'),
  (245, 'Total Vehicle Distance'),
  (247, 'Total Engine Hours');
