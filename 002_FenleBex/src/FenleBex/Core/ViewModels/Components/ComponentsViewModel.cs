/*
 * Builds the grouped list shown for the components in the repository. Each component becomes one
 * group, titled with its standard and ECM name and holding label/value rows. Every group starts
 * with the ECM code and name, then adds only those optional fields that are non-empty. J1939 and
 * UDS components get extra rows after the common ones. OnReloadDataSource overrides the base list
 * view model's reload hook, and an empty repository yields null rather than an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using FenleBex.Core.Adapters;
using FenleBex.Core.Models.Component;
using FenleBex.Core.Repositories.Component;

namespace FenleBex.Core.ViewModels.Components
{
    public class ComponentsViewModel : BaseListViewModel<IComponentRepository, SimpleGroupAdapter<SimpleTextAdapter>>
    {
        public ComponentsViewModel(IComponentRepository repository) : base(repository)
        {
        }

        protected override IEnumerable<SimpleGroupAdapter<SimpleTextAdapter>> OnReloadDataSource()
        {
            var components = Repository.GetAll();
            // A null result and an empty result both map to null, so the base class gets no data
            // source at all instead of an empty list. Count() walks the whole sequence once here,
            // and the Select below walks it again whenever its result is enumerated.
            if(components == null || components.Count() == 0) return null;

            return components.Select(component =>
            {
                // The ECM code and name rows are added unconditionally, even when the name is
                // empty. The code is turned into text with its default ToString. Every other row
                // below is skipped when its value is null or empty.
                var items = new List<SimpleTextAdapter>
                {
                    new SimpleTextAdapter("ecm_code", component.ECMCode.ToString()),
                    new SimpleTextAdapter("ecm_name", component.ECMName)
                };

                if(!string.IsNullOrEmpty(component.VIN))
                {
                    items.Add(new SimpleTextAdapter("vin", component.VIN));
                }
                if(!string.IsNullOrEmpty(component.Make))
                {
                    items.Add(new SimpleTextAdapter("make", component.Make));
                }
                if(!string.IsNullOrEmpty(component.Model))
                {
                    items.Add(new SimpleTextAdapter("model", component.Model));
                }
                if(!string.IsNullOrEmpty(component.SerialNumber))
                {
                    items.Add(new SimpleTextAdapter("serial_number", component.SerialNumber));
                }
                if(!string.IsNullOrEmpty(component.UnitNumber))
                {
                    items.Add(new SimpleTextAdapter("unit_number", component.UnitNumber));
                }
                if(!string.IsNullOrEmpty(component.SoftwareID))
                {
                    items.Add(new SimpleTextAdapter("software_id", component.SoftwareID));
                }

                #region J1939 components

                // The J1939-only rows follow the common ones and use the same skip-if-empty
                // pattern. A component of any other type gets none of them.
                if(component is J1939Component j1939Comp)
                {
                    if(!string.IsNullOrEmpty(j1939Comp.ECUPartNumber))
                    {
                        items.Add(new SimpleTextAdapter("ecu_part_number", j1939Comp.ECUPartNumber));
                    }
                    if(!string.IsNullOrEmpty(j1939Comp.ECUSerialNumber))
                    {
                        items.Add(new SimpleTextAdapter("ecu_serial_number", j1939Comp.ECUSerialNumber));
                    }
                    if(!string.IsNullOrEmpty(j1939Comp.ECULocation))
                    {
                        items.Add(new SimpleTextAdapter("ecu_location", j1939Comp.ECULocation));
                    }
                    if(!string.IsNullOrEmpty(j1939Comp.ECUType))
                    {
                        items.Add(new SimpleTextAdapter("ecu_type", j1939Comp.ECUType));
                    }
                }

                #endregion
                #region UDS components

                if(component is UDSComponent udsComponent)
                {
                    if(!string.IsNullOrEmpty(udsComponent.BootSoftwareID))
                    {
                        items.Add(new SimpleTextAdapter("boot_software_id", udsComponent.BootSoftwareID));
                    }
                }

                #endregion

                // Return new adapter
                return new SimpleGroupAdapter<SimpleTextAdapter>($"{component.Standard}: {component.ECMName}", items);
            });
        }
    }
}
