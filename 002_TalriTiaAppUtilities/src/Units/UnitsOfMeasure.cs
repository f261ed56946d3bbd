/*
 * Kinds of units a value can carry. Only None has an explicit value, 0; the other members number
 * on in declaration order, so inserting or moving a member changes the integers of every member
 * after it.
 */
namespace TalriTiaAppUtilities.Units {
	public enum UnitsOfMeasure {
		None = 0,

		Meters,
		MetersPerSecond,
		MetersPerSecondSquared,
			
		NanoSeconds, 
		NanoSecondsPerSecond, //NanoSeconds per Second
		NanoSecondsPerSecondSquared, //NanoSeconds per Second ^ 2 
		Seconds,
		Minutes,
		Hours,
		Time, // Seconds
			
		Degrees,
		DegreesPerSecond,
			
		Power,
			
		Radians,
		RadiansPerSecond,
			
		Latitude,
		Longitude,

		Decibel,
		DecibelMilliWatt,
		DecibelMilliWattPerHertz,
			
		Percents,
		TemperatureDegreesCelsius,
		PressureMilliBars,
		Hertz,

		InverseSeconds,
		MilliSeconds,
		DecibelWatt,
		GainFieldPattern,
			
	}
}
