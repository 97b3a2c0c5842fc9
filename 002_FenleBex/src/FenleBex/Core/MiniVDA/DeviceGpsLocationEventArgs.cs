/*
 * Holds a GPS fix as three strings (latitude, longitude, satellite count) and wraps it in event
 * arguments. Both classes take their values in their constructors and expose them read-only
 * afterwards.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
	public class GpsLocation
	{
		private string latitude;

		private string longitude;

		private string numSatellites;

		public string szLatitude
		{
			get
			{
				return latitude;
			}
			private set
			{
				latitude = value;
			}
		}

		public string szLongitude
		{
			get
			{
				return longitude;
			}
			private set
			{
				longitude = value;
			}
		}

		public string szNumSatellites
		{
			get
			{
				return numSatellites;
			}
			private set
			{
				numSatellites = value;
			}
		}

		/// <summary>
		/// Values are stored as given, with no parsing or validation, so readers receive whatever
		/// text the caller supplied.
		/// </summary>
		public GpsLocation(string szLatitude, string szLongitude, string szNumSatellites)
		{
			this.szLatitude = szLatitude;
			this.szLongitude = szLongitude;
			this.szNumSatellites = szNumSatellites;
		}
	}

	public class DeviceGpsLocationEventArgs : EventArgs
	{
		private GpsLocation location;

		public GpsLocation sLocation
		{
			get
			{
				return location;
			}
			private set
			{
				location = value;
			}
		}

		public DeviceGpsLocationEventArgs(GpsLocation sLocation)
		{
			this.sLocation = sLocation;
		}
	}
}
