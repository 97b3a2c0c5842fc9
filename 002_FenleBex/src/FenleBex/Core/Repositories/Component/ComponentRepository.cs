/*
 * Collects every component the BLE service reports into one list of IComponent, and converts
 * component records from the ComponentsClass types into this app's model classes. GetAll takes
 * J1939, J1587 and OBDII components from the service already in model form. It maps UDS components
 * itself, from the list held in the service's global settings. The three static mappers copy
 * fields one to one.
 */
using System.Collections.Generic;
using System.Linq;
using FenleBex.Core.Models.Component;
using FenleBex.Core.Services.Interfaces;
using BriderenComponents = FenleBex.Core.Brideren.ComponentsNameSpace.ComponentsClass;

namespace FenleBex.Core.Repositories.Component
{
    public class ComponentRepository : IComponentRepository
    {
        /// <summary>
        /// Source of all component data; set once in the constructor.
        /// </summary>
        private readonly IBleService _bleService;

        public ComponentRepository(IBleService bleService)
        {
            _bleService = bleService;
        }

        public IEnumerable<IComponent> GetAll()
        {
            // The result order is fixed: J1939 first, then J1587, then OBDII, then UDS.
            var result = new List<IComponent>();

            var j1939Components = _bleService.GetAllJ1939Components();
            result.AddRange(j1939Components);

            var j1587Components = _bleService.GetAllJ1587Components();
            result.AddRange(j1587Components);

            var obdiiComponents = _bleService.GetAllOBDIIComponents();
            result.AddRange(obdiiComponents);

            // Select is lazy, but AddRange enumerates it at once, so UDSComponentList is read here
            // and not at some later point.
            var udsComponents = _bleService.GlobalSettings.cUDSClass.UDSComponentList
                .Select(MapUdsComponent);
            result.AddRange(udsComponents);

            return result;
        }

        /// <summary>
        /// Copies a J1939 record field for field: ucSRC becomes SRC, its description becomes
        /// SRCName, and the ECU fields carry over unchanged.
        /// </summary>
        internal static J1939Component MapJ1939Component(BriderenComponents.J1939Component b)
        {
            return new J1939Component
            {
                SRC = b.ucSRC,
                SRCName = b.szSRCDescription,
                VIN = b.szVIN,
                Make = b.szMake,
                Model = b.szModel,
                SerialNumber = b.szSerialNumber,
                UnitNumber = b.szUnitNumber,
                SoftwareID = b.szSoftwareID,
                ECUPartNumber = b.szECUPartNumber,
                ECUSerialNumber = b.szECUSerialNumber,
                ECULocation = b.szECULocation,
                ECUType = b.szECUType,
                ECUManufacturer = b.szECUManufacturer
            };
        }

        /// <summary>
        /// J1587 records are given no ECU fields here, so only MID, its description and the general
        /// identity fields are copied.
        /// </summary>
        internal static J1587Component MapJ1587Component(BriderenComponents.J1587Component b)
        {
            return new J1587Component
            {
                MID = b.ucMID,
                MIDName = b.szMIDDescription,
                VIN = b.szVIN,
                Make = b.szMake,
                Model = b.szModel,
                SerialNumber = b.szSerialNumber,
                UnitNumber = b.szUnitNumber,
                SoftwareID = b.szSoftwareID,
            };
        }

        /// <summary>
        /// Copies the same fields as the J1939 mapping plus BootSoftwareID; the source properties
        /// here have no prefixes.
        /// </summary>
        internal static UDSComponent MapUdsComponent(BriderenComponents.UDSComponent b)
        {
            return new UDSComponent
            {
                SRC = b.SRC,
                SRCName = b.SRCDescription,
                VIN = b.VIN,
                Make = b.Make,
                Model = b.Model,
                SerialNumber = b.SerialNumber,
                UnitNumber = b.UnitNumber,
                SoftwareID = b.SoftwareID,
                ECUPartNumber = b.ECUPartNumber,
                ECUSerialNumber = b.ECUSerialNumber,
                ECULocation = b.ECULocation,
                ECUType = b.ECUType,
                ECUManufacturer = b.ECUManufacturer,
                BootSoftwareID = b.BootSoftwareID
            };
        }
    }
}
