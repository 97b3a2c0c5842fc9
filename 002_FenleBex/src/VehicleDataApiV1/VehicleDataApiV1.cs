/*
 * Defines the J1939 and J1587 request records, whose ToBytes methods write multi-byte fields high
 * byte first. It also defines two abstract command bases, one for device setup and one for device
 * sensors. Each command from these bases starts with its enum id cast to a single byte, and some
 * append a caller-supplied payload. Fixed Guid constants sit alongside the MvvmCross bootstrap.
 * App registers services in the IoC container and installs AppStart, which picks the first screen
 * from stored settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.IoC;
using DeviceSetupCommands;
using DeviceSensorsCommands;

namespace VehicleDataApiV1
{
	/// <summary>
	/// Callers set the public fields directly, and both ToBytes and AddBuiltinJ1939RequestsCommand
	/// read them.
	/// </summary>
	public class J1939Request
	{
		/// <summary>
		/// Emits seven bytes, and the byte casts keep only the low 24 bits of ulPGN. Example: ulPGN
		/// 0x00FEF1, usInterval 1000 (0x03E8), ucNumber 1 and BOTH give 00 FE F1 03 E8 01 02.
		/// </summary>
		public byte[] ToBytes()
		{
			return new byte[]
			{
				(byte)(this.ulPGN >> 16),
				(byte)(this.ulPGN >> 8),
				(byte)this.ulPGN,
				(byte)(this.usInterval >> 8),
				(byte)this.usInterval,
				this.ucNumber,
				(byte)this.eDestType
			};
		}

		public uint ulPGN;

		public ushort usInterval;

		public byte ucNumber;

		public J1939Request.DestType eDestType;

		/// <summary>
		/// The enum is sent as its underlying value cast to one byte, so GLOBAL, INDIVIDUAL and
		/// BOTH go out as 0, 1 and 2.
		/// </summary>
		public enum DestType
		{
			GLOBAL,
			INDIVIDUAL,
			BOTH
		}
	}

	public class J1587Request
	{
		/// <summary>
		/// Emits five bytes: usPID and usInterval, each high byte first, then ucNumber. Example:
		/// usPID 0x0123 becomes 01 23.
		/// </summary>
		public byte[] ToBytes()
		{
			return new byte[]
			{
				(byte)(this.usPID >> 8),
				(byte)this.usPID,
				(byte)(this.usInterval >> 8),
				(byte)this.usInterval,
				this.ucNumber
			};
		}

		public ushort usPID;

		public ushort usInterval;

		public byte ucNumber;
	}
}

namespace IdentifierSetA
{
	internal static class ProfileIdentifiers
	{
		public static readonly Guid ProfileGuid = new Guid("40040000-8C26-4D6C-AC73-5EB6166341BE");
	}
}

namespace IdentifierSetB
{
	internal static class SessionIdentifiers
	{
		public static readonly Guid SessionGuid = new Guid("41050000-8C26-4D6C-AC73-5EB6166341BE");
	}
}

namespace DeviceSetupCommands
{
	internal abstract class DeviceSetupCommandBase
	{
		public abstract IEnumerable<byte> GetCommandBytes();

		/// <summary>
		/// Turns the command id into the single leading byte, and subclasses Concat their payload
		/// after it, so the id is always byte 0.
		/// </summary>
		protected IEnumerable<byte> BuildCommand(DeviceSetupApiV1.CommandId b)
		{
			return new byte[]
			{
				(byte)b
			}.AsEnumerable<byte>();
		}
	}
}

namespace DeviceSetupQueries
{
	internal class GetDeviceSecurityStatusCommand : DeviceSetupCommandBase
	{
		public override IEnumerable<byte> GetCommandBytes()
		{
			return this.BuildCommand(DeviceSetupApiV1.CommandId.GetDeviceSecurityStatus);
		}
	}
}

namespace FenleBex.Core
{
	public class App : MvvmCross.ViewModels.MvxApplication
	{
		public override void Initialize()
		{
			// Every creatable type whose name ends in Service or Repository is bound to its
			// interfaces and built on first resolve.
			base.CreatableTypes().EndingWith("Service").AsInterfaces().RegisterAsLazySingleton();
			base.CreatableTypes().EndingWith("Repository").AsInterfaces().RegisterAsLazySingleton();
			MvvmCross.Mvx.IoCProvider.RegisterSingleton<Acr.UserDialogs.IUserDialogs>(() => Acr.UserDialogs.UserDialogs.Instance);
			// The factory fetches the global IPlatformService instance from the Xamarin.Forms
			// DependencyService; the next line does the same for the encryption service.
			MvvmCross.Mvx.IoCProvider.RegisterSingleton<FenleBex.Core.Services.Interfaces.IPlatformService>(() => Xamarin.Forms.DependencyService.Get<FenleBex.Core.Services.Interfaces.IPlatformService>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance));
			MvvmCross.Mvx.IoCProvider.RegisterSingleton<FenleBex.Core.Services.Interfaces.IEncryptionService>(() => Xamarin.Forms.DependencyService.Get<FenleBex.Core.Services.Interfaces.IEncryptionService>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance));
			// Replaces the default start so that the first screen depends on stored settings.
			base.RegisterCustomAppStart<AppStart>();
		}
	}

	public class AppStart : MvvmCross.ViewModels.MvxAppStart
	{
		private FenleBex.Core.Services.Interfaces.ISettingsService settingsService;

		private FenleBex.Core.Services.Interfaces.IPlatformService platformService;

		/// <summary>
		/// The settings and platform services come in through constructor injection, backed by the
		/// registrations made in App.Initialize.
		/// </summary>
		public AppStart(MvvmCross.ViewModels.IMvxApplication app, MvvmCross.Navigation.IMvxNavigationService mvxNavigationService, FenleBex.Core.Services.Interfaces.ISettingsService settingService, FenleBex.Core.Services.Interfaces.IPlatformService platformService) : base(app, mvxNavigationService)
		{
			this.settingsService = settingService;
			this.platformService = platformService;
			// The null-conditional call skips copying when no platform service was supplied, and
			// the returned task is discarded, so navigation does not wait for the copy.
			this.platformService?.CopyAssetsAsync();
		}

		/// <summary>
		/// The checks run in order: EULA acceptance first, then a licensed device id, then Home.
		/// Example: with the EULA accepted but UserLicensedDeviceID null, LicenseViewModel opens.
		/// </summary>
		protected override System.Threading.Tasks.Task NavigateToFirstViewModel(object hint = null)
		{
			if (!this.settingsService.UserDidAcceptEULA)
			{
				return NavigationService.Navigate<FenleBex.Core.ViewModels.Onboarding.EULAViewModel>((MvvmCross.ViewModels.IMvxBundle)null, default(System.Threading.CancellationToken));
			}
			if (this.settingsService.UserLicensedDeviceID == null)
			{
				return NavigationService.Navigate<FenleBex.Core.ViewModels.Onboarding.LicenseViewModel>((MvvmCross.ViewModels.IMvxBundle)null, default(System.Threading.CancellationToken));
			}
			return NavigationService.Navigate<FenleBex.Core.ViewModels.Home.HomeViewModel>((MvvmCross.ViewModels.IMvxBundle)null, default(System.Threading.CancellationToken));
		}
	}
}

namespace SingleUserModeCommands
{
	internal class SetupSingleUserModeCommand : DeviceSetupCommandBase
	{
		public override IEnumerable<byte> GetCommandBytes()
		{
			// Enumerable.Concat throws ArgumentNullException if Payload is still null, so assign
			// Payload before calling.
			return this.BuildCommand(DeviceSetupApiV1.CommandId.SetupSingleUserMode).Concat(this.Payload);
		}

		public byte[] Payload;
	}
}

namespace FactoryResetCommands
{
	internal class FactoryResetByPowerCycleCommand : DeviceSetupCommandBase
	{
		public override IEnumerable<byte> GetCommandBytes()
		{
			// Payload must be assigned first, because Concat throws ArgumentNullException on null.
			return this.BuildCommand(DeviceSetupApiV1.CommandId.FactoryResetByPowerCycle).Concat(this.Payload);
		}

		public byte[] Payload;
	}
}

namespace IdentifierSetC
{
	internal static class DeviceIdentifiers
	{
		public static readonly Guid DeviceGuid = new Guid("40030000-8C26-4D6C-AC73-5EB6166341BE");
	}
}

namespace DeviceSensorsCommands
{
	internal abstract class DeviceSensorsCommandBase
	{
		public abstract IEnumerable<byte> GetCommandBytes();

		/// <summary>
		/// Uses the same one-byte id scheme as the device setup base, but with ids typed to
		/// DeviceSensorsApiV1.
		/// </summary>
		protected IEnumerable<byte> BuildCommand(DeviceSensorsApiV1.CommandId b)
		{
			return new byte[]
			{
				(byte)b
			}.AsEnumerable<byte>();
		}
	}
}

namespace GpsCommands
{
	internal class GetGpsLocationCommand : DeviceSensorsCommandBase
	{
		public override IEnumerable<byte> GetCommandBytes()
		{
			return this.BuildCommand(DeviceSensorsApiV1.CommandId.GetGpsLocation);
		}
	}
}

namespace IdentifierSetD
{
	internal static class SensorIdentifiers
	{
		public static readonly Guid SensorGuid = new Guid("00000000-0000-0000-0000-000000000000");
	}
}
