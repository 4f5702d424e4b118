/*
 * Holds physical constants and unit conversion factors as static read-only floats, with meters,
 * kilograms and seconds as the hub units: each factor is a multiplier, so a value in unit A times
 * A_To_B gives it in unit B. Most factors come in pairs, one the reciprocal of the other. Several
 * later fields are computed from earlier ones, so their declaration order matters. The one method
 * applies the gravitational constant in Newton's law of gravitation.
 */
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
    public static class PhysicsExtensions
    {
        //This class contain all necessary constants used in physics, all distances are stored internally as meters.
        //Other distance unit constant are relative to meters.

        public static readonly float GRAVITATIONAL_CONSTANT = 0.0000000000667384f;
        public static readonly float ASTRONOMICAL_UNIT = 149600000000f;
        /// <summary>
        /// A float keeps about seven significant digits, so these large values are stored as the
        /// nearest representable float, not exactly.
        /// </summary>
        public static readonly float LIGHT_YEAR = 9460700000000000f;
        public static readonly float PARSEC = 30857000000000000f;
        public static readonly float SPEED_OF_LIGHT = 299792450f;
        public static readonly float SPEED_OF_SOUND = 340.29f;

        /// <summary>
        /// Returns G·m1·m2/d², which is in newtons when masses are in kilograms and distance in
        /// meters. Example: two 1000 kg masses 10 m apart give 6.67384e-11 × 1e6 / 100 ≈ 6.67e-7 N.
        /// A zero distance divides by zero and gives an infinity, or NaN if a mass is also zero. A
        /// negative distance is squared, so it acts like its absolute value.
        /// </summary>
        public static float CalculateGravityForce(float mass1, float mass2, float distance)
        {
            // The distance is squared before dividing. Above about 1.8e19 m, d*d overflows to
            // infinity and the force comes out as exactly zero.
            return GRAVITATIONAL_CONSTANT * mass1 * mass2 / (distance * distance);
        }

        //! Distance conversions

        public static readonly float Meters_To_Yottameters = 0.000000000000000000000001f;
        /// <summary>
        /// Metric prefixes from yotta (1e24) down to yocto (1e-24). Factors this extreme can leave
        /// float's range, whose largest finite value is about 3.4e38: 1e15 m times
        /// Meters_To_Yoctometers is 1e39, which becomes infinity.
        /// </summary>
        public static readonly float Meters_To_Zettameters = 0.000000000000000000001f;
        public static readonly float Meters_To_Exameters = 0.000000000000000001f;
        public static readonly float Meters_To_Petameters = 0.000000000000001f;
        public static readonly float Meters_To_Terameters = 0.000000000001f;
        public static readonly float Meters_To_Gigameters = 0.000000001f;
        public static readonly float Meters_To_Megameters = 0.000001f;
        public static readonly float Meters_To_Kilometers = 0.001f;
        public static readonly float Meters_To_Hectometers = 0.01f;
        public static readonly float Meters_To_Decameters = 0.1f;
        /// <summary>
        /// Units smaller than a meter get factors above one because a meter holds many of them: 2 m
        /// × 100 = 200 cm.
        /// </summary>
        public static readonly float Meters_To_Decimeters = 10f;
        public static readonly float Meters_To_Centimeters = 100f;
        public static readonly float Meters_To_Millimeters = 1000f;
        public static readonly float Meters_To_Micrometers = 1000000f;
        public static readonly float Meters_To_Nanometers = 1000000000f;
        public static readonly float Meters_To_Picometers = 1000000000000f;
        public static readonly float Meters_To_Femtometers = 1000000000000000f;
        public static readonly float Meters_To_Attometers = 1000000000000000000f;
        public static readonly float Meters_To_Zeptometers = 1000000000000000000000f;
        public static readonly float Meters_To_Yoctometers = 1000000000000000000000000f;

        /// <summary>
        /// Reverse table: each literal equals the reciprocal of its Meters_To_X partner, so 3 km ×
        /// 1000 = 3000 m.
        /// </summary>
        public static readonly float Yottameters_To_Meters = 1000000000000000000000000f;
        public static readonly float Zettameters_To_Meters = 1000000000000000000000f;
        public static readonly float Exameters_To_Meters = 1000000000000000000f;
        public static readonly float Petameters_To_Meters = 1000000000000000f;
        public static readonly float Terameters_To_Meters = 1000000000000f;
        public static readonly float Gigameters_To_Meters = 1000000000f;
        public static readonly float Megameters_To_Meters = 1000000f;
        public static readonly float Kilometers_To_Meters = 1000f;
        public static readonly float Hectometers_To_Meters = 100f;
        public static readonly float Decameters_To_Meters = 10f;
        public static readonly float Decimeters_To_Meters = 0.1f;
        public static readonly float Centimeters_To_Meters = 0.01f;
        public static readonly float Millimeters_To_Meters = 0.001f;
        public static readonly float Micrometers_To_Meters = 0.000001f;
        public static readonly float Nanometers_To_Meters = 0.000000001f;
        public static readonly float Picometers_To_Meters = 0.000000000001f;
        public static readonly float Femtometers_To_Meters = 0.000000000000001f;
        public static readonly float Attometers_To_Meters = 0.000000000000000001f;
        public static readonly float Zeptometers_To_Meters = 0.000000000000000000001f;
        public static readonly float Yoctometers_To_Meters = 0.000000000000000000000001f;

        /// <summary>
        /// Units without a prefix store one direction as a literal and derive the other as 1f /
        /// literal, so each pair stays consistent when the literal is edited. C# runs static
        /// initializers in textual order, so a derived field moved above its source would read 0
        /// and store infinity.
        /// </summary>
        public static readonly float Angstroms_To_Meters = 0.0000000001f;
        public static readonly float Meters_To_Angstroms = 1f / Angstroms_To_Meters;
        /// <summary>
        /// A micron is a micrometer, so it reuses that factor; perches likewise reuse rods.
        /// </summary>
        public static readonly float Microns_To_Meters = Micrometers_To_Meters;
        public static readonly float Meters_To_Microns = 1f / Microns_To_Meters;
        public static readonly float Inches_To_Meters = 0.0254f;
        public static readonly float Meters_To_Inches = 1f / Inches_To_Meters;
        public static readonly float Feet_To_Meters = 0.3048f;
        public static readonly float Meters_To_Feet = 1f / Feet_To_Meters;
        public static readonly float Yards_To_Meters = 0.9144f;
        public static readonly float Meters_To_Yards = 1f / Yards_To_Meters;
        public static readonly float Rods_To_Meters = 5.0292f;
        public static readonly float Meters_To_Rods = 1f / Rods_To_Meters;
        public static readonly float Perches_To_Meters = Rods_To_Meters;
        public static readonly float Meters_To_Perches = 1f / Perches_To_Meters;
        /// <summary>
        /// The mile is stored as 1609 m, and every mile-based factor below, including the speed
        /// factors, derives from this value.
        /// </summary>
        public static readonly float Miles_To_Meters = 1609f;
        public static readonly float Meters_To_Miles = 1f / Miles_To_Meters;


        //! Mass conversions


        public static readonly float Kilograms_To_Yottagrams = 0.000000000000000000001f;
        /// <summary>
        /// Mass prefixes are relative to the kilogram, not the gram, so each exponent shifts by
        /// three: 1 kg is 1e-21 Yg but 1e27 yg. Hecto and deca become factors above one (1 kg = 10
        /// hg = 100 dag).
        /// </summary>
        public static readonly float Kilograms_To_Zettagrams = 0.000000000000000001f;
        public static readonly float Kilograms_To_Exagrams = 0.000000000000001f;
        public static readonly float Kilograms_To_Petagrams = 0.000000000001f;
        public static readonly float Kilograms_To_Teragrams = 0.000000001f;
        public static readonly float Kilograms_To_Gigagrams = 0.000001f;
        public static readonly float Kilograms_To_Megagrams = 0.001f;
        public static readonly float Kilograms_To_Hectograms = 10f;
        public static readonly float Kilograms_To_Decagrams = 100f;
        public static readonly float Kilograms_To_Grams = 1000f;
        public static readonly float Kilograms_To_Decigrams = 10000f;
        public static readonly float Kilograms_To_Centigrams = 100000f;
        public static readonly float Kilograms_To_Milligrams = 1000000f;
        public static readonly float Kilograms_To_Micrograms = 1000000000f;
        public static readonly float Kilograms_To_Nanograms = 1000000000000f;
        public static readonly float Kilograms_To_Picograms = 1000000000000000f;
        public static readonly float Kilograms_To_Femtograms = 1000000000000000000f;
        public static readonly float Kilograms_To_Attograms = 1000000000000000000000f;
        public static readonly float Kilograms_To_Zeptograms = 1000000000000000000000000f;
        public static readonly float Kilograms_To_Yoctograms = 1000000000000000000000000000f;

        /// <summary>
        /// Each value is the reciprocal of its Kilograms_To_X partner: 2 Gg × 1e6 = 2,000,000 kg.
        /// </summary>
        public static readonly float Yottagrams_To_Kilograms = 1E+21f;
        public static readonly float Zettagrams_To_Kilograms = 1E+18f;
        public static readonly float Exagrams_To_Kilograms = 1E+15f;
        public static readonly float Petagrams_To_Kilograms = 1E+12f;
        public static readonly float Teragrams_To_Kilograms = 1E+9f;
        public static readonly float Gigagrams_To_Kilograms = 1E+6f;
        public static readonly float Megagrams_To_Kilograms = 1E+3f;
        public static readonly float Hectograms_To_Kilograms = 0.1f;
        public static readonly float Decagrams_To_Kilograms = 0.01f;
        public static readonly float Grams_To_Kilograms = 0.001f;
        public static readonly float Decigrams_To_Kilograms = 0.0001f;
        public static readonly float Centigrams_To_Kilograms = 0.00001f;
        public static readonly float Milligrams_To_Kilograms = 0.000001f;
        public static readonly float Micrograms_To_Kilograms = 0.000000001f;
        public static readonly float Nanograms_To_Kilograms = 0.000000000001f;
        public static readonly float Picograms_To_Kilograms = 0.000000000000001f;
        public static readonly float Femtograms_To_Kilograms = 0.000000000000000001f;
        public static readonly float Attograms_To_Kilograms = 0.000000000000000000001f;
        public static readonly float Zeptograms_To_Kilograms = 0.000000000000000000000001f;
        public static readonly float Yoctograms_To_Kilograms = 0.000000000000000000000000001f;

        /// <summary>
        /// A tonne is a megagram, so each tonne unit aliases the gram prefix three steps up, from
        /// kilotonne = gigagram (1e6 kg) to exatonne = yottagram (1e21 kg). With the reciprocals,
        /// 5000 kg × Kilograms_To_Tonnes = 5 t.
        /// </summary>
        public static readonly float Tonnes_To_Kilograms = Megagrams_To_Kilograms;
        public static readonly float Kilograms_To_Tonnes = 1f / Tonnes_To_Kilograms;
        public static readonly float Kilotonnes_To_Kilograms = Gigagrams_To_Kilograms;
        public static readonly float Kilograms_To_Kilotonnes = 1f / Kilotonnes_To_Kilograms;
        public static readonly float Megatonnes_To_Kilograms = Teragrams_To_Kilograms;
        public static readonly float Kilograms_To_Megatonnes = 1f / Megatonnes_To_Kilograms;
        public static readonly float Gigatonnes_To_Kilograms = Petagrams_To_Kilograms;
        public static readonly float Kilograms_To_Gigatonnes = 1f / Gigatonnes_To_Kilograms;
        public static readonly float Teratonnes_To_Kilograms = Exagrams_To_Kilograms;
        public static readonly float Kilograms_To_Teratonnes = 1f / Teratonnes_To_Kilograms;
        public static readonly float Petatonnes_To_Kilograms = Zettagrams_To_Kilograms;
        public static readonly float Kilograms_To_Petatonnes = 1f / Petatonnes_To_Kilograms;
        public static readonly float Exatonnes_To_Kilograms = Yottagrams_To_Kilograms;
        public static readonly float Kilograms_To_Exatonnes = 1f / Exatonnes_To_Kilograms;

        //Time conversions

        public static readonly float Minutes_To_Seconds = 60f;
        public static readonly float Hours_To_Minutes = 60f; 
        public static readonly float Days_To_Hours = 24f; 
        /// <summary>
        /// The products are 60 × 60 = 3600 seconds per hour and 24 × 3600 = 86400 seconds per day.
        /// Both read fields declared above them.
        /// </summary>
        public static readonly float Hours_To_Seconds = Hours_To_Minutes * Minutes_To_Seconds;
        public static readonly float Days_To_Seconds = Days_To_Hours * Hours_To_Seconds;

        public static readonly float Seconds_To_Minutes = 1f/Minutes_To_Seconds;
        public static readonly float Seconds_To_Hours = 1f / Hours_To_Seconds;
        public static readonly float Seconds_To_Days = 1f / Days_To_Seconds;

        //! Speed Values

        public static readonly float MetersPerSecond_To_KilometersPerHour = Meters_To_Kilometers / Seconds_To_Hours;
        /// <summary>
        /// A distance factor is divided by a time factor: 0.001 / (1/3600) = 3.6, so 10 m/s is 36
        /// km/h. The reverse factor is 1/3.6 ≈ 0.2778.
        /// </summary>
        public static readonly float KilometersPerHour_To_MetersPerSecond = 1f / MetersPerSecond_To_KilometersPerHour;

        /// <summary>
        /// Miles follow the same pattern: (1/1609) / (1/3600) ≈ 2.237, so 10 m/s ≈ 22.37 mph.
        /// </summary>
        public static readonly float MetersPerSecond_To_MilesPerHour = Meters_To_Miles / Seconds_To_Hours;
        public static readonly float MilesPerHour_To_MetersPerSecond = 1f / MetersPerSecond_To_MilesPerHour;

        /// <summary>
        /// Both speeds are per hour, so only distance converts: 1609 × 0.001 = 1.609 km/h per mph,
        /// and the reverse is ≈ 0.6215.
        /// </summary>
        public static readonly float MilesPerHour_To_KilometersPerHour = Miles_To_Meters * Meters_To_Kilometers;
        public static readonly float KilometersPerHour_To_MilesPerHour = 1f / MilesPerHour_To_KilometersPerHour;
    }
}
