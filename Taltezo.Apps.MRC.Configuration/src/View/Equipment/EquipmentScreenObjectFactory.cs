/*
 * Maps an equipment view object to the screen object that draws it. The case is chosen by the
 * object's EquipmentType, and then the object's class must match that case. The one-argument
 * overload forwards with design mode on. A type with no case yields null and sets no design mode,
 * a mismatched class throws InvalidCastException, and a null view object fails at the type lookup.
 */
using System;
using Taltezo.Apps.MRC.Configuration.View.Screen;
using Taltezo.CommonNG.VesselModels.Enums;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment 
{
    public static class EquipmentScreenObjectFactory
    {
        public static IEquipmentScreenObject CreateEquipment(IEquipmentViewObject viewObject)
        {
            return CreateEquipment(viewObject, true);
        }

        public static IEquipmentScreenObject CreateEquipment(IEquipmentViewObject viewObject, bool designMode)
        {
            IEquipmentScreenObject equipment = null;
            // The switch keys on the reported type, not the runtime class, so a subclass that
            // reports its own type reaches its own screen object.
            switch (viewObject.EquipmentType)
            {
                case EquipmentType.Crane:
                    equipment = new CraneScreenObject(Cast<Crane>(viewObject));
                    break;

                case EquipmentType.CenterOfGravity:
                    equipment = new CgScreenObject(Cast<CgViewObject>(viewObject));
                    break;

                case EquipmentType.MoonPool:
                    equipment = new MoonPoolScreenObject(Cast<MoonPool>(viewObject));
                    break;

                case EquipmentType.Helideck:
                    equipment = new HelideckScreenObject(Cast<Helideck>(viewObject));
                    break;

                case EquipmentType.Aframe:
                    equipment = new AframeScreenObject(Cast<Aframe>(viewObject));
                    break;

                case EquipmentType.GnssAntenna:
                    equipment = new GnssAntennaScreenObject(Cast<GnssAntennaViewObject>(viewObject));
                    break;

                case EquipmentType.GnssSecondaryAntenna:
                    equipment = new GnssSecondaryAntennaScreenObject(Cast<GnssSecondaryAntennaViewObject>(viewObject));
                    break;

                // DgnssAntennaViewObject derives from GnssAntennaViewObject and would also pass
                // the GNSS cast; only its own EquipmentType value routes it here.
                case EquipmentType.DgnssAntenna:
                    equipment= new DgnssAntennaScreenObject(Cast<DgnssAntennaViewObject>(viewObject));
                    break;

                case EquipmentType.MRU:
                    equipment = new MRUScreenObject(Cast<MRUViewObject>(viewObject));
                    break;

                case EquipmentType.Seapath:
                    equipment = new SeapathScreenObject(Cast<SeapathViewObject>(viewObject));
                    break;

                case EquipmentType.NavigationReferencePoint:
                    equipment = new NavigationReferenceScreenObject(Cast<NavigationReferenceViewObject>(viewObject));
                    break;

                case EquipmentType.Torch:
                    equipment = new TorchScreenObject(Cast<TorchViewObject>(viewObject));
                    break;

                case EquipmentType.HiPapTransducer:
                    equipment= new HiPapTransducerScreenObject(Cast<HiPapTransducerViewObject>(viewObject));
                    break;
                case EquipmentType.Interrogator:
                    equipment = new InterrogatorScreenObject(Cast<InterrogatorViewObject>(viewObject));
                    break;

                // These plain casts also throw InvalidCastException on a mismatch, but with the
                // runtime's message instead of the fixed one from Cast.
                case EquipmentType.NMEAString:
                    equipment = new NmeaScreenObject((NmeaViewObject)viewObject);
                    break;
                case EquipmentType.Proprietary:
                    equipment = new ProprietaryScreenObject((ProprietaryViewObject)viewObject);
                    break;
            }
            // DesignMode is set only on a created object; for an unknown type the null result goes
            // straight back to the caller, who must check it.
            if (equipment != null) 
            {
                equipment.DesignMode = designMode;
            }
            return equipment;
        }

        /// <summary>
        /// Turns a failed 'as' conversion into an exception, so the screen object constructors
        /// never receive null.
        /// </summary>
        private static T Cast<T>(IEquipmentViewObject viewObject) where T : class, IEquipmentViewObject
        {
            var castedObject = viewObject as T;
            if (castedObject == null)
            {
                throw new InvalidCastException("Cannot cast object instance");
            }
            return castedObject;
        }
    }
}
