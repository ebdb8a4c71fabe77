/*
 * Saves and restores DiceRollSurfaceObject by storing its roll as XML in a base64 text property
 * under the "DiceRoll" key. Saving maps the roll through DiceConverter to a DiceRollSpecData and
 * serializes it. Loading reverses those steps and rebuilds the object with the stored Id.
 */
using System;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Dice.V1;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface.DAO;

namespace Nortenia.CyvoBex.DiceUX {
    internal class DiceRollSurfaceObjectConverter : AbstractSurfaceObjectConverter {
        private readonly TypeUtility m_typeUtility =
            new TypeUtility( typeof( DiceRollSurfaceObjectConverter ).FullName );
        private readonly DiceConverter m_diceConverter = new DiceConverter();

        public DiceRollSurfaceObjectConverter( IContentResolver contentResolver ) : base( contentResolver ) { }

        protected override ISurfaceObject Instantiate( SurfaceObjectData dat ) {
            string xml = RequireExtraBase64TextProperty( Keys.DiceRoll, dat );
            DiceRollSpecData rollSpecData = CyvoBexXmlSerializer.FromXml<DiceRollSpecData>( xml );
            Dice.DiceRoll roll = m_diceConverter.FromData( rollSpecData );
            // dat.Id must be Guid text. Guid.Parse throws FormatException on anything else and
            // ArgumentNullException on null.
            return new DiceRollSurfaceObject( Guid.Parse( dat.Id ), roll );
        }

        protected override void AddExtraPropertiesToData( ISurfaceObject obj, SurfaceObjectData data ) {
            var diceRollObject = m_typeUtility.RequireType<DiceRollSurfaceObject>( obj );
            DiceRollSpecData rollSpecData = m_diceConverter.ToData( diceRollObject.DiceRoll );
            string xml = CyvoBexXmlSerializer.ToXml<DiceRollSpecData>( rollSpecData );
            PutExtraBase64TextProperty( Keys.DiceRoll, xml, data );
        }

        /// <summary>
        /// Left empty because Instantiate already rebuilds the whole roll from the data.
        /// </summary>
        protected override void LoadExtraPropertiesFromData( ISurfaceObject obj, SurfaceObjectData data ) {
        }

        private static class Keys {
            public const string DiceRoll = "DiceRoll";
        }
    }
}
