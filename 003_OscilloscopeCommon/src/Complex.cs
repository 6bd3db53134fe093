/*
 * Complex stores a complex number as a CalcEngine Quaternion whose first two components hold the
 * real and imaginary parts. Arithmetic, equality, ordering, formatting and parsing are all passed
 * on to that Quaternion. Each operator wraps the Quaternion result through the Complex(Quaternion)
 * constructor, which keeps all four components as they are. Re and Im read only the first two.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using CalcEngine;

namespace Oscilloscope.Common
{
	/// <summary>
	/// This struct contaning Re and Im
	/// It is useful to calculate amplitude and phase at the sample
	/// </summary>
	public struct Complex: IEquatable<Complex>, IFormattable, IComparable<Complex>
	{
		private const string FormatStringDefault = "F3";

		#region memebers

		/// <summary>
		/// The only state of the struct, so equality, hashing and ordering all depend on it alone.
		/// </summary>
		private Quaternion mQ;
		
		/// <summary>
		/// Real part
		/// </summary>
		public double Re
		{
			get 
			{ 
				return mQ.A;
			}
		}
		/// <summary>
		/// Imaginary pat
		/// </summary>
		public double Im
		{
			get
			{
				return mQ.B;
			}
		}

		public double Magnitude
		{
			get
			{
				return mQ.Norm;
			}
		}
		public double Argument
		{
			get
			{
				return mQ.Argument[0];
			}
		}

        #endregion

        public Complex(double re = 0, double im = 0)
		{
			// The third and fourth components are set to zero, so a value built here is a
			// quaternion with only A and B in use.
			mQ = new Quaternion(re, im, 0, 0);
		}
		public Complex(Quaternion q)
        {
			// Stores q unchanged, with no clearing of its third and fourth components.
			mQ = q;
        }
		/// <summary>
		/// The double becomes the real part, and the imaginary part is zero.
		/// </summary>
		public static explicit operator Complex(double d)
        {
			return new Complex(d);
        }
		/// <summary>
		/// Returns the stored Quaternion as is, including any components beyond A and B.
		/// </summary>
		public static implicit operator Quaternion(Complex c)
        {
			return c.mQ;
        }
		public static Complex operator +(Complex c1, Complex c2)
        {
			return new Complex(c1.mQ + c2.mQ);
        }
		public static Complex operator -(Complex c1, Complex c2)
		{
			return new Complex(c1.mQ - c2.mQ);
		}
		public static Complex operator -(Complex c)
		{
			return new Complex(- c.mQ);
		}
		public static Complex operator *(Complex c1,  Complex c2)
        {
			return new Complex(c1.mQ * c2.mQ);
        }
		public static Complex operator /(Complex c1, Complex c2)
		{
			return new Complex(c1.mQ / c2.mQ);
		}
		public static Complex operator *(Complex c,  double d)
        {
			return new Complex(c.mQ * d);
        }
		public static Complex operator *(double d, Complex c)
        {
			// Scalar multiplication in either order goes through the Complex-times-double
			// overload.
			return c * d;
        }
		public static Complex operator /(Complex c, double d)
        {
			// Multiplies by the reciprocal, so d = 2 scales by 0.5. In double arithmetic d = 0
			// gives a factor of infinity rather than an exception.
			return c * (1 / d);
        }
		public static bool operator ==(Complex c1, Complex c2)
        {
			return c1.mQ == c2.mQ;
        }
		public static bool operator !=(Complex c1, Complex c2)
        {
			// Defined through ==, so the two operators cannot disagree.
			return !(c1 == c2);
        }

        static public Complex FromReIm(double re, double im)
		{
			return new Complex(re, im);
		}
        static public Complex FromMagnitudeArgument(double magnitude, double argumentRadian)
		{
			// Converts polar form to rectangular. For example, magnitude 2 and argument π/2 give
			// re ≈ 1.2e-16 and im = 2.
			return new Complex(magnitude * Math.Cos(argumentRadian), magnitude * Math.Sin(argumentRadian));
		}


		/// <summary>
		/// Calculate power of complex value
		/// </summary>
		public Complex Pow(double p)
		{
			return new Complex(mQ.Pow(p));
		}
		/// <summary>
		/// Calculate root
		/// </summary>
		public Complex Sqrt(int y = 2)
		{
			return new Complex(mQ.Sqrt(y));
		}
		/// <summary>
		/// Conjugate
		/// </summary>
		public Complex Conjugate()
		{
			return new Complex(Quaternion.Conjugate(mQ));
		}
		/// <summary>
		/// Calculate how much angle defference between two Complex value 
		/// clockwise/countercounter(radians).
		/// </summary>
		public double GetAngle(Complex c2)
        {
			return mQ.GetAngle(c2.mQ);
        }
		/// <summary>
		/// Implemented by IEquatable
		/// </summary>
		public bool Equals(Complex other)
        {
			return mQ.Equals(other.mQ);
        }
		/// <summary>
		/// Virtual method override
		/// </summary>
        public override bool Equals(object obj)
        {
			if (obj is Complex)
				return Equals((Complex)obj);
			// A non-Complex object, such as a Quaternion, is compared against mQ directly.
			return mQ.Equals(obj);
        }
		/// <summary>
		/// Virtual method override
		/// </summary>
		public override int GetHashCode()
		{
			return mQ.GetHashCode();
		}
		[Localizable(false)]
		public override string ToString()
		{
			// Formats with three decimal places and a null format provider.
			return ToString(FormatStringDefault, null);
		}
		public string ToString(String format, IFormatProvider formatProvider, bool toParsableString)
		{
			return mQ.ToString(format, formatProvider, toParsableString);
		}
		public string ToString(String format, IFormatProvider formatProvider = null)
		{
			return ToString(format, formatProvider, false);
		}
		public static bool TryParse(String s, out Complex result, IFormatProvider provider = null, String format = null, String pattern = null)
		{
			Quaternion q;
			bool res = Quaternion.TryParse(s, out q, provider, format, pattern);
			// Only A and B are copied. The result is assigned even when parsing fails, from
			// whatever q holds, so check res first.
			result = new Complex(q.A, q.B);
			return res;
		}
        public int CompareTo(Complex other)
        {
			return mQ.CompareTo(other.mQ);
        }
    }
}
