/*
 * Swaps BaseConfigurationView for DesignerBaseConfigurationView when a type description provider
 * is asked for its reflection type or a new instance. The substitute's UpdateCache does nothing.
 */
using System;
using System.ComponentModel;
using Taltezo.Infrastructure;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    internal class DesignerBaseConfigurationView : BaseConfigurationView
    {
        /// <summary>
        /// Intentionally empty: calling UpdateCache on the substitute does no work.
        /// </summary>
        public override void UpdateCache()
        {
            
        }
    }
    internal class DesignerBaseConfigurationViewProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Wraps the provider already registered for BaseConfigurationView, so requests not
        /// overridden here go to it.
        /// </summary>
        public DesignerBaseConfigurationViewProvider() : base(TypeDescriptor.GetProvider(typeof(BaseConfigurationView)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            // Only an exact match is swapped; subclasses of BaseConfigurationView pass through
            // unchanged.
            if (objectType == typeof(BaseConfigurationView))
                return typeof(DesignerBaseConfigurationView);

            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            if (objectType == typeof(BaseConfigurationView))
                objectType = typeof(DesignerBaseConfigurationView);

            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
