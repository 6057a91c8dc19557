/*
 * Converts StruXML edge-connection rigidity elements into the domain EdgeConnection model and,
 * through that model, into PointConnectionType. The public Convert overloads null-check their
 * input, then build the model from detach, friction, stiffness and plastic-limit parts using the
 * private helpers. The grouped forms take a list of per-calculation records, keep only the first,
 * and compare the rest pairwise. A mismatch sets a flag that stays set across later conversions,
 * so callers read it with GetErrorMessage after converting and reset it with Clean before the next
 * import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces;
using Domain.DataTransferObject.Stiffness;
using Domain.DataTransferObject.Enums;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Stiffness;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.EdgeConnection
{
    using EdgeConnection = global::Domain.Models.Dimension.EdgeConnection.EdgeConnection;

    /// <summary>
    /// One flag is shared by every conversion on an instance, so a service reused for several
    /// imports needs Clean between them, or an earlier mismatch still reports.
    /// </summary>
    public class EdgeConnectionConverterService : ICleanAble, IErrorMessage
    {
        /// <summary>
        /// Source of the localized error text; only GetErrorMessage reads it.
        /// </summary>
        private readonly ImportStruXMLLanguage language = new ImportStruXMLLanguage();
        /// <summary>
        /// Set to true by StiffnessRecordConverter or PlasticLimitsConverter when records for
        /// different calculations disagree; no conversion resets it, only Clean does.
        /// </summary>
        private bool notSameForAllCalculations;

        /// <summary>
        /// Resets the mismatch flag; call it before a new import so a message from a previous one
        /// does not carry over.
        /// </summary>
        public void Clean()
        {
            notSameForAllCalculations = false;
        }

        public string GetErrorMessage()
        {
            // Returns an empty string when every grouped list seen since the last Clean matched,
            // otherwise one fixed localized message that does not say which connection or which
            // component differed.
            if (!notSameForAllCalculations) 
                return "";

            return language.ErrorEdgeConnectionsStiffnessPlasticLimitNotSameAllCalculations;
        }

        public Guid Convert(object edgeConnection)
        {
            // Only an object whose runtime type is exactly Reference_type yields a Guid; the
            // GetType comparison rejects derived types, and anything else yields Guid.Empty. The
            // argument must not be null because GetType is called on it, and new Guid throws
            // FormatException on a malformed string.
            if (edgeConnection.GetType() == typeof(Reference_type))
                return new Guid(((Reference_type)edgeConnection).Guid);

            return Guid.Empty;
        }

        public IEdgeConnection? Convert(Ec_type? edgeConnection)
        {
            // A null element returns null, so a missing connection stays absent rather than
            // becoming a default one.
            if (edgeConnection == null) 
                return null;

            // Dispatch looks only at the first element-name entry and converts only the first
            // item; further entries are ignored, and First throws InvalidOperationException if
            // ItemsElementName is empty.
            var item = edgeConnection.ItemsElementName.First();

            // A single rigidity data set; this path copies no Guid from the element.
            if (item == ItemsChoiceType.Rigidity_data)
                return Convert((Rigidity_data_type3)edgeConnection.Items.First(), edgeConnection.Name);
            
            if (item == ItemsChoiceType.Rigidity_group)
                return Convert((Rigidity_group_type3)edgeConnection.Items.First(), edgeConnection.Name);

            // Any other choice goes to EdgeConnectionToLibraryConverter, the only branch here that
            // also copies the element's Guid.
            return EdgeConnectionToLibraryConverter(edgeConnection);
        }

        /// <summary>
        /// No friction is read on this path, so FrictionCoefficient keeps its default. Motions and
        /// Plastic_limit_forces are read through a cast to Rigidity_data_type0, while Detach,
        /// Rotations and Plastic_limit_moments are read directly.
        /// </summary>
        public EdgeConnection? Convert(Rigidity_data_type2? propertiesEdgeConnection, string name)
        {
            if (propertiesEdgeConnection == null)
                return null;

            return new EdgeConnection
            {
                Name = name,
                Detach = ConvertDetach(propertiesEdgeConnection.Detach),
                Stiffnesses = ConvertStiffnesses(
                    ((Rigidity_data_type0)propertiesEdgeConnection).Motions, 
                    propertiesEdgeConnection.Rotations),
                PlasticLimits = ConvertPlasticLimits(
                    ((Rigidity_data_type0)propertiesEdgeConnection).Plastic_limit_forces,
                    propertiesEdgeConnection.Plastic_limit_moments)
            };
        }

        /// <summary>
        /// Springs and Plastic_limits hold one record per calculation. Only the first record of
        /// each is converted, and the remaining records only set the mismatch flag when they
        /// differ. Both lists must be non-empty.
        /// </summary>
        public EdgeConnection? Convert(Rigidity_group_type3? propertiesEdgeConnection, string name)
        {
            if (propertiesEdgeConnection == null)
                return null;

            return new EdgeConnection
            {
                Name = name,
                Detach = ConvertDetach(propertiesEdgeConnection.Detach),
                FrictionCoefficient = propertiesEdgeConnection.Friction,
                Stiffnesses = StiffnessRecordConverter(propertiesEdgeConnection.Springs),
                PlasticLimits = PlasticLimitsConverter(propertiesEdgeConnection.Plastic_limits)
            };
        }

        /// <summary>
        /// Same shape as the Rigidity_data_type2 overload, but it also reads Friction. The Guid is
        /// left unset here; the Rigidity_datalib_type3 overload fills it in afterwards.
        /// </summary>
        public EdgeConnection? Convert(Rigidity_data_type3? propertiesEdgeConnection, string name)
        {
            if (propertiesEdgeConnection == null)
                return null;

            return new EdgeConnection
            {
                Name = name,
                Detach = ConvertDetach(propertiesEdgeConnection.Detach),
                FrictionCoefficient = propertiesEdgeConnection.Friction,
                Stiffnesses = ConvertStiffnesses(
                    propertiesEdgeConnection.Motions,
                    propertiesEdgeConnection.Rotations),
                PlasticLimits = ConvertPlasticLimits(
                    propertiesEdgeConnection.Plastic_limit_forces,
                    propertiesEdgeConnection.Plastic_limit_moments)
            };
        }

        public PointConnectionType? ConvertToPointConnection(object? pointConnectionProperties)
        {
            if (pointConnectionProperties == null)
                return null;

            // Recognized types are converted through the edge-connection model and then reshaped.
            // A non-null object of any other type yields an empty PointConnectionType rather than
            // null, so a null check cannot tell that case apart from a converted one.
            if (pointConnectionProperties is Rigidity_data_type2 rigidity_data_type)
            {
                // The literal name passed here becomes the point connection's Name, because
                // ConvertEdgeConnectionToPointConnectionType copies Name through unchanged.
                var edgeConnection = Convert(rigidity_data_type, "test");

                return ConvertEdgeConnectionToPointConnectionType(edgeConnection);
            }

            if (pointConnectionProperties is Rigidity_datalib_type2 rigidity_datalib_type)
            {
                // The library form carries its own Name into the result.
                var edgeConnection = RigidityDatalibType2Convert(rigidity_datalib_type);

                return ConvertEdgeConnectionToPointConnectionType(edgeConnection);
            }

            return new PointConnectionType();
        }

        public EdgeConnection? RigidityDatalibType2Convert(Rigidity_datalib_type2? propertiesEdgeConnection)
        {
            if (propertiesEdgeConnection == null)
                return null;

            // Item is cast to Rigidity_data_type2, and the wrapper's Name is used as the
            // connection name. No Guid is copied, unlike in the Rigidity_datalib_type3 overload.
            return Convert((Rigidity_data_type2)propertiesEdgeConnection.Item, propertiesEdgeConnection.Name);
        }

        public EdgeConnection Convert(Rigidity_datalib_type3 edgeConnectionLibrary)
        {
            // There is no null check here: edgeConnectionLibrary must be non-null, and its Item
            // must be a Rigidity_data_type3.
            var rigidityData = (Rigidity_data_type3)edgeConnectionLibrary.Item;

            var edgeConnection = Convert(rigidityData, edgeConnectionLibrary.Name);

            // The Guid comes from the library wrapper and is assigned after construction, because
            // the inner-data overload never sets one; new Guid throws FormatException on a
            // malformed string.
            edgeConnection.Guid = new Guid(edgeConnectionLibrary.Guid);

            return edgeConnection;
        }

        public EdgeConnection? ConvertGroupType3(Ec_type edgeConnection)
        {
            return null;
        }

        private IEdgeConnection EdgeConnectionToLibraryConverter(Ec_type edgeConnection)
        {
            // Reads the first item as a rigidity group and copies the element's Guid and Name.
            // Springs and Plastic_limits follow the same first-record-plus-mismatch rule as the
            // Rigidity_group_type3 overload.
            var rigidityData = (Rigidity_group_type3)edgeConnection.Items.First();

            return new EdgeConnection
            {
                Guid = new Guid(edgeConnection.Guid),
                Name = edgeConnection.Name,
                FrictionCoefficient = rigidityData.Friction,
                Detach = ConvertDetach(rigidityData.Detach),
                Stiffnesses = StiffnessRecordConverter(rigidityData.Springs),
                PlasticLimits = PlasticLimitsConverter(rigidityData.Plastic_limits)
            };
        }

        private DetachEnum ConvertDetach(Detach_type detach)
        {
            // Maps each listed fixed_* value to exactly one DetachEnum member. Any value not
            // listed falls through to None, the same result that fixed_y gives.
            switch (detach)
            {
                case Detach_type.fixed_y:
                    return DetachEnum.None;
                case Detach_type.fixed_z:
                    return DetachEnum.XLocalDirectionCompression;
                case Detach_type.fixed_yz:
                    return DetachEnum.XLocalDirectionTension;
                case Detach_type.fixed_x:
                    return DetachEnum.YLocalDirectionCompression;
                case Detach_type.fixed_xz:
                    return DetachEnum.YLocalDirectionTension;
                case Detach_type.fixed_xy:
                    return DetachEnum.ZLocalDirectionCompression;
                case Detach_type.fixed_xyz:
                    return DetachEnum.ZLocalDirectionTension;
            }

            return DetachEnum.None;
        }

        /// <summary>
        /// forces supplies the three translational stiffnesses and moments the three rotational
        /// ones, each axis keeping separate positive and negative values; neither argument is
        /// null-checked.
        /// </summary>
        private Stiffnesses ConvertStiffnesses(Stiffness_type forces, Stiffness_type moments)
        {
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness
                {
                    Positive = forces.X_pos,
                    Negative = forces.X_neg
                },
                MovingLocalY = new Stiffness
                {
                    Positive = forces.Y_pos,
                    Negative = forces.Y_neg
                },

                MovingLocalZ = new Stiffness
                {
                    Positive = forces.Z_pos,
                    Negative = forces.Z_neg
                },
                RotationLocalX = new Stiffness
                {
                    Positive = moments.X_pos,
                    Negative = moments.X_neg
                },
                RotationLocalY = new Stiffness
                {
                    Positive = moments.Y_pos,
                    Negative = moments.Y_neg
                },
                RotationLocalZ = new Stiffness
                {
                    Positive = moments.Z_pos,
                    Negative = moments.Z_neg
                }
            };
        }

        private PlasticLimits ConvertPlasticLimits(Plasticity_type_3d plastic_limit_forces, Plasticity_type_3d plastic_limit_moments)
        {
            // An empty PlasticLimits is returned only when both inputs are null. If just one is
            // null, PlasticLimits supplies three default entries for it, so indexes 0 to 2 always
            // exist below.
            if (plastic_limit_forces == null && plastic_limit_moments == null)
                return new PlasticLimits();

            var limitForces = PlasticLimits(plastic_limit_forces);
            var limitMoments  = PlasticLimits(plastic_limit_moments);
            // The X, Y, Z order produced by PlasticLimits maps to indexes 0, 1 and 2.
            return new PlasticLimits
            {
                MovingLocalX = limitForces[0],
                MovingLocalY = limitForces[1],
                MovingLocalZ = limitForces[2],
                RotationLocalX = limitMoments[0],
                RotationLocalY = limitMoments[1],
                RotationLocalZ = limitMoments[2]
            };
        }

        /// <summary>
        /// Builds exactly three entries, X then Y then Z. Each side uses the supplied value only
        /// when its Specified flag is set and otherwise substitutes Math.Pow(10, 6) = 1,000,000.
        /// Example: X_posSpecified true with X_pos 250 and X_negSpecified false gives Positive 250
        /// and Negative 1,000,000. A null input gives three default PlasticLimit objects instead of
        /// 1,000,000 values.
        /// </summary>
        private List<PlasticLimit> PlasticLimits(Plasticity_type_3d? plasticLimitForces)
        {
            if (plasticLimitForces == null)
                return new List<PlasticLimit>() {new PlasticLimit(), new PlasticLimit(), new PlasticLimit()};

            var lstPlasticLimits = new List<PlasticLimit>();

            lstPlasticLimits.Add(new PlasticLimit
            {
                Positive = plasticLimitForces.X_posSpecified ? plasticLimitForces.X_pos : Math.Pow(10, 6),
                Negative = plasticLimitForces.X_negSpecified ? plasticLimitForces.X_neg : Math.Pow(10, 6)
            });

            lstPlasticLimits.Add(new PlasticLimit
            {
                Positive = plasticLimitForces.Y_posSpecified ? plasticLimitForces.Y_pos : Math.Pow(10, 6),
                Negative = plasticLimitForces.Y_negSpecified ? plasticLimitForces.Y_neg : Math.Pow(10, 6)
            });

            lstPlasticLimits.Add(new PlasticLimit
            {
                Positive = plasticLimitForces.Z_posSpecified ? plasticLimitForces.Z_pos : Math.Pow(10, 6),
                Negative = plasticLimitForces.Z_negSpecified ? plasticLimitForces.Z_neg : Math.Pow(10, 6)
            });

            return lstPlasticLimits;
        }

        public Stiffnesses StiffnessRecordConverter(IList<Stiffness_record> stiffnessRecords)
        {
            // The pairwise check runs only for two or more records, since a single record cannot
            // mismatch. Either way only the first record becomes the result, and an empty list
            // makes First throw InvalidOperationException.
            if (stiffnessRecords.Count > 1 && !IsStiffnessSameForAllCalculations(stiffnessRecords))
                notSameForAllCalculations = true;

            return StiffnessRecordConverter(stiffnessRecords.First());
        }
        
        private static Stiffnesses StiffnessRecordConverter(Stiffness_record stiffnessRecord)
        {
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness
                {
                    Positive = System.Convert.ToDouble(stiffnessRecord.Kx_pos),
                    Negative = System.Convert.ToDouble(stiffnessRecord.Kx_neg),
                },
                MovingLocalY = new Stiffness
                {
                    Positive = System.Convert.ToDouble(stiffnessRecord.Ky_pos),
                    Negative = System.Convert.ToDouble(stiffnessRecord.Ky_neg),
                },
                MovingLocalZ = new Stiffness
                {
                    Positive = System.Convert.ToDouble(stiffnessRecord.Kz_pos),
                    Negative = System.Convert.ToDouble(stiffnessRecord.Kz_neg),
                },
                RotationLocalX = new Stiffness
                {
                    Positive = System.Convert.ToDouble(stiffnessRecord.Cx_pos),
                    Negative = System.Convert.ToDouble(stiffnessRecord.Cx_neg),
                },
                RotationLocalY = new Stiffness
                {
                    Positive = System.Convert.ToDouble(stiffnessRecord.Cy_pos),
                    Negative = System.Convert.ToDouble(stiffnessRecord.Cy_neg),
                },
                RotationLocalZ = new Stiffness
                {
                    Positive = System.Convert.ToDouble(stiffnessRecord.Cz_pos),
                    Negative = System.Convert.ToDouble(stiffnessRecord.Cz_neg),
                }
            };
        }
        public PlasticLimits PlasticLimitsConverter(IList<Plasticity3d_record> plasticLimits)
        {
            // Same rule as StiffnessRecordConverter: compare the records when there are two or
            // more, flag a mismatch, and convert the first record; the list must be non-empty.
            if (plasticLimits.Count > 1 && !IsPlasticLimitSameForAllCalculations(plasticLimits))
                notSameForAllCalculations = true;

            return PlasticLimitConverter(plasticLimits.First());
        }

        private PlasticLimits PlasticLimitConverter(Plasticity3d_record plasticity3d)
        {
            // Each of the twelve values falls back to Math.Pow(10, 6) = 1,000,000 when its
            // Specified flag is false, matching the defaults PlasticLimits uses for the
            // non-grouped forms.
            return new PlasticLimits
            {
                MovingLocalX = new PlasticLimit
                {
                    Positive = plasticity3d.Force_x_posSpecified ? plasticity3d.Force_x_pos : Math.Pow(10, 6),
                    Negative = plasticity3d.Force_x_negSpecified ? plasticity3d.Force_x_neg : Math.Pow(10, 6),
                },
                MovingLocalY = new PlasticLimit
                {
                    Positive = plasticity3d.Force_y_posSpecified ? plasticity3d.Force_y_pos : Math.Pow(10, 6),
                    Negative = plasticity3d.Force_y_negSpecified ? plasticity3d.Force_y_neg : Math.Pow(10, 6),
                },
                MovingLocalZ = new PlasticLimit
                {
                    Positive = plasticity3d.Force_z_posSpecified ? plasticity3d.Force_z_pos : Math.Pow(10, 6),
                    Negative = plasticity3d.Force_z_negSpecified ? plasticity3d.Force_z_neg : Math.Pow(10, 6),
                },
                RotationLocalX = new PlasticLimit
                {
                    Positive = plasticity3d.Moment_x_posSpecified ? plasticity3d.Moment_x_pos : Math.Pow(10, 6),
                    Negative = plasticity3d.Moment_x_negSpecified ? plasticity3d.Moment_x_neg : Math.Pow(10, 6),
                },
                RotationLocalY = new PlasticLimit
                {
                    Positive = plasticity3d.Moment_y_posSpecified ? plasticity3d.Moment_y_pos : Math.Pow(10, 6),
                    Negative = plasticity3d.Moment_y_negSpecified ? plasticity3d.Moment_y_neg : Math.Pow(10, 6),
                },
                RotationLocalZ = new PlasticLimit
                {
                    Positive = plasticity3d.Moment_z_posSpecified ? plasticity3d.Moment_z_pos : Math.Pow(10, 6),
                    Negative = plasticity3d.Moment_z_negSpecified ? plasticity3d.Moment_z_neg : Math.Pow(10, 6),
                }
            };
        }

        private PointConnectionType ConvertEdgeConnectionToPointConnectionType(IEdgeConnection edgeConnection)
        {
            // Copies Guid, Name, Detach, Stiffnesses and PlasticLimits. FrictionCoefficient has no
            // counterpart here and is dropped, and the parameter is not null-checked.
            return new PointConnectionType
            {
                Guid = edgeConnection.Guid,
                Name = edgeConnection.Name,
                Detach = edgeConnection.Detach,
                Stiffnesses = edgeConnection.Stiffnesses,
                PlasticLimits = edgeConnection.PlasticLimits
            };
        }

        private static bool IsPlasticLimitSameForAllCalculations(IList<Plasticity3d_record> limits)
        {
            // Compares each record only with the next one, so sameness is checked along the chain
            // rather than against the first record. Specified flags must match exactly, and values
            // count as equal when they differ by at most 0.1. Example: Force_x_pos values 100.00,
            // 100.08 and 100.16 pass, because each neighbouring difference is 0.08 even though the
            // first and last differ by 0.16.
            for (var i = 0; i < limits.Count - 1; i++)
            {
                var plasticLimit1 = limits[i];
                var plasticLimit2 = limits[i + 1];

                if (plasticLimit1.Force_x_negSpecified != plasticLimit2.Force_x_negSpecified)
                    return false;

                if (plasticLimit1.Force_y_negSpecified != plasticLimit2.Force_y_negSpecified)
                    return false;

                if (plasticLimit1.Force_z_negSpecified != plasticLimit2.Force_z_negSpecified)
                    return false;

                if (plasticLimit1.Force_x_posSpecified != plasticLimit2.Force_x_posSpecified)
                    return false;

                if (plasticLimit1.Force_y_posSpecified != plasticLimit2.Force_y_posSpecified)
                    return false;

                if (plasticLimit1.Force_z_posSpecified != plasticLimit2.Force_z_posSpecified)
                    return false;

                // Values are compared even when both sides are unspecified, so differing unused
                // values still count as a mismatch.
                if (Math.Abs(plasticLimit1.Force_x_neg - plasticLimit2.Force_x_neg) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Force_y_neg - plasticLimit2.Force_y_neg) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Force_z_neg - plasticLimit2.Force_z_neg) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Force_x_pos - plasticLimit2.Force_x_pos) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Force_y_pos - plasticLimit2.Force_y_pos) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Force_z_pos - plasticLimit2.Force_z_pos) > 0.1)
                    return false;

                if (plasticLimit1.Moment_x_negSpecified != plasticLimit2.Moment_x_negSpecified)
                    return false;

                if (plasticLimit1.Moment_y_negSpecified != plasticLimit2.Moment_y_negSpecified)
                    return false;

                if (plasticLimit1.Moment_z_negSpecified != plasticLimit2.Moment_z_negSpecified)
                    return false;

                if (plasticLimit1.Moment_x_posSpecified != plasticLimit2.Moment_x_posSpecified)
                    return false;

                if (plasticLimit1.Moment_y_posSpecified != plasticLimit2.Moment_y_posSpecified)
                    return false;

                if (plasticLimit1.Moment_z_posSpecified != plasticLimit2.Moment_z_posSpecified)
                    return false;

                if (Math.Abs(plasticLimit1.Moment_x_neg - plasticLimit2.Moment_x_neg) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Moment_y_neg - plasticLimit2.Moment_y_neg) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Moment_z_neg - plasticLimit2.Moment_z_neg) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Moment_x_pos - plasticLimit2.Moment_x_pos) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Moment_y_pos - plasticLimit2.Moment_y_pos) > 0.1)
                    return false;

                if (Math.Abs(plasticLimit1.Moment_z_pos - plasticLimit2.Moment_z_pos) > 0.1)
                    return false;
            }
            return true;
        }

        private static bool IsStiffnessSameForAllCalculations(IList<Stiffness_record> stiffnesses)
        {
            // Uses the same neighbour-to-neighbour 0.1 tolerance as the plastic-limit check,
            // applied to all twelve K and C values; there are no Specified flags to compare here.
            for (var i = 0; i < stiffnesses.Count - 1; i++)
            {
                var stiffness1 = stiffnesses[i];
                var stiffness2 = stiffnesses[i + 1];

                if (Math.Abs(stiffness1.Kx_neg - stiffness2.Kx_neg) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Ky_neg - stiffness2.Ky_neg) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Kz_neg - stiffness2.Kz_neg) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Kx_pos - stiffness2.Kx_pos) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Ky_pos - stiffness2.Ky_pos) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Kz_pos - stiffness2.Kz_pos) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Cx_neg - stiffness2.Cx_neg) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Cy_neg - stiffness2.Cy_neg) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Cz_neg - stiffness2.Cz_neg) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Cx_pos - stiffness2.Cx_pos) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Cy_pos - stiffness2.Cy_pos) > 0.1)
                    return false;

                if (Math.Abs(stiffness1.Cz_pos - stiffness2.Cz_pos) > 0.1)
                    return false;
            }
            return true;
        }
        
        private static bool IsEqual(string stiffness1, string stiffness2)
        {
            const double margin = 0.001;

            double value1 = System.Convert.ToDouble(stiffness1);
            double value2 = System.Convert.ToDouble(stiffness2);

            return Math.Abs(value1 - value2) < margin;
        }
    }
}
