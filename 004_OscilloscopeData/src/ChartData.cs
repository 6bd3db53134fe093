/*
 * Holds the samples of one chart channel and derives Fourier-based series and value bounds from
 * them on demand. SetPoints loads the samples, clears every cache, can replace the values with a
 * modified derivative, and keeps the caller's complex values only when some A1 has a real part
 * that is not NaN. Otherwise ComplexValues computes A1 and A2 from Points on first read, using
 * CountPointPeriod and the CoefficientDFT table. A1Points, A2Points and all bound properties are
 * cached, and NaN or null marks a value not yet computed. SetCoefficient rescales Points from
 * PointsOriginal and clears the caches, so it needs an earlier SetPoints call that had data.
 */
using System;
using System.Numerics;
using Oscilloscope.Common;
using OxyPlot;

namespace Oscilloscope.Data
{
	/// <summary>
	/// Данные для одного графика
	/// </summary>
	public class ChartData
	{
		/// <summary>
		/// Passed to OscMath.FourierCalculation and used to size CoefficientDFT; with the default 0
		/// the table is empty.
		/// </summary>
		public int CountPointPeriod;

		/// <summary>
		/// Returned by ChartTypeSymbol for the two chart types.
		/// </summary>
		private const char ChartTypeSymbolAnalog   = 'А';
		private const char ChartTypeSymbolDiscrete = 'Д';

		private readonly EChartType mChartType;

		// Оригинальные данные
		private OscConstants.UnitType mPhysicalType;

		/// <summary>
		/// Unscaled copy of the loaded values; SetCoefficient always scales from this array, so
		/// repeated calls do not compound.
		/// </summary>
		public DataPoint[] PointsOriginal;

		/// <summary>
		/// Соотношение первичный/вторичный
		/// </summary>
		public double Primary   = 1.0;
		public double Secondary = 1.0;
		public int Frequency = 50;
		/// <summary>
		/// Соотношение первичный/вторичный задается во вторичных цепях
		/// </summary>
		public bool ProvidesSecondary = true;
		public bool UseMultipleUnit = true;
		public bool ShowRms         = true;
		public bool ShowA1          = true;

		/// <summary>
		/// Фиксированный цвет графика. Переопределяет выбор цвета для линий из палитры
		/// Применяется, например, для линии "0" - пользовательские формулы
		/// </summary>
		public OxyColor DataColor     = OxyColors.Undefined;
		public LineStyle DataLineStyle = LineStyle.None;

		// Основные данные
		public DataPoint[] Points;
		public DataPoint[] DiscretePoints;

		private DataPointComplex[] mComplexValues;
		private DataPoint[] mRmsPoints;
		private DataPoint[] mA1Points;
		private DataPoint[] mA2Points;
		private DataPoint[] mImPoints;
		/// <summary>
		/// True only when SetPoints received complex values with at least one A1 whose real part is
		/// not NaN.
		/// </summary>
		private bool        mComplexValuesAreSet;

		// Технические данные
		internal        Double  A;
		internal        Double  B;
		internal double  DataMin;
		internal double  DataMax;

		public bool    arms;
		public double  ResolutionX;
		public string  Phase;
		public int     SectionNumber;

		public OscConstants.LocationType Location;

		private string mChartName;
		protected string mPhysicalQuantity;
		protected string mUnit;

		public ChartData(EChartType chartType = EChartType.Analog, int countPoinPeriod=0)
		{
			mChartType       = chartType;
			CountPointPeriod = countPoinPeriod;
		}

		/// <summary>
		/// Название графика - используется в легенде
		/// </summary>
		public string ChartName
		{
			// Phase is appended after a space unless it is blank: name "Ia" with Phase "A" gives
			// "Ia A". The setter clears the cached quantity and unit so they are derived again
			// from the new title.
			get { return mChartName + (string.IsNullOrWhiteSpace(Phase) ? "" : " " + Phase); }
			set
			{
				mChartName       = value;
				mPhysicalQuantity = null;
				mUnit             = null;
			}
		}

		public string ChartNameOriginal => mChartName;

		public double[,,] CoefficientDFT
		{
			get
			{
				// Built once on first read and not rebuilt if CountPointPeriod changes later. Size
				// is [N/2, N, 2] for N = CountPointPeriod, with integer division, so N = 5 gives 2
				// rows of k. Each entry holds the cos and sin of 2πk(n+1)/N − π/2; for N = 4, k =
				// 1, n = 0 the angle is 0, giving 1 and 0.
				if (mCoefficientDFT == null)
				{
					mCoefficientDFT = new double[CountPointPeriod / 2, CountPointPeriod, 2];
					for (int k = 0; k < CountPointPeriod / 2; k++)
					{
						for (int n = 0; n < CountPointPeriod; n++)
						{
							double a =
								2 * Math.PI * k * (n + 1) / CountPointPeriod - Math.PI / 2;
							mCoefficientDFT[k, n, 0] = Math.Cos(a);
							mCoefficientDFT[k, n, 1] = Math.Sin(a);
						}
					}
				}

				return mCoefficientDFT;
			}
		}

		public EChartType ChartType => mChartType;

		public char ChartTypeSymbol
		{
			get
			{
				switch (mChartType)
				{
					case EChartType.Analog:
						return ChartTypeSymbolAnalog;
					case EChartType.Discrete:
						return ChartTypeSymbolDiscrete;
					default:
						// Any enum value other than the two known types maps to '?'.
						return '?';
				}
			}
		}

		/// <summary>
		/// "Упорядоченное имя" - используется в легенде и в интерфейсе пользователя
		/// </summary>
		public string Title => GetTitle();

		public string PhysicalQuantity
		{
			get
			{
				// Looked up again whenever empty, which includes after the ChartName setter clears
				// it.
				if (string.IsNullOrEmpty(mPhysicalQuantity))
				{
					mPhysicalQuantity = OscConstants.GetPhysicalQuantity(Title);
				}

				return mPhysicalQuantity;
			}
		}

		public string Unit
		{
			get
			{
				if (string.IsNullOrEmpty(mUnit))
				{
					// OriginalUnit takes precedence; otherwise the unit is derived from
					// PhysicalQuantity. Setting Unit to null or empty makes the next read derive
					// it again.
					mUnit = OriginalUnit != null ? OriginalUnit : OscConstants.GetUnit(PhysicalQuantity);
				}

				return mUnit;
			}
			set { mUnit = value; }
		}

		public string OriginalUnit;

		public OscConstants.UnitType UnitType => OscConstants.GetUnitType(Unit);

		public DataPointComplex[] ComplexValues
		{
			get
			{
				// Computed only when nothing is cached and Points has data. Analog channels get A1
				// and A2 at every sample index from FourierCalculation with 1 and 2. Discrete
				// channels keep only the point, with both complex values NaN.
				if (mComplexValues == null && Points != null && Points.Length != 0)
				{
					if (ChartType == EChartType.Analog)
					{
						mComplexValues = new DataPointComplex[Points.Length];
						for (int i = 0; i < Points.Length; i++)
						{
							mComplexValues[i] = new DataPointComplex(Points[i],
								OscMath.FourierCalculation(Points, i, CountPointPeriod, 1, CoefficientDFT),
								OscMath.FourierCalculation(Points, i, CountPointPeriod, 2, CoefficientDFT));

						}
					}
					else
					{
						// для дискретный каналов данные берутся из Points
						mComplexValues = new DataPointComplex[Points.Length];
						for (int i = 0; i < Points.Length; i++)
						{
							mComplexValues[i] = new DataPointComplex(Points[i]);
						}
					}

				}

				return mComplexValues;
			}
		}

		public DataPoint[] A1Points
		{
			get
			{
				// Each A1 is turned into a plotted value by OscMath.ComplexToValue while keeping
				// the sample's X; reading this may first trigger the ComplexValues computation.
				if (mA1Points == null && ComplexValues != null && ComplexValues.Length != 0)
				{
					int length = ComplexValues.Length;
					mA1Points = new DataPoint[length];
					for (int i = 0; i < length; i++)
					{
						mA1Points[i] = new DataPoint(ComplexValues[i].Point.X,
							OscMath.ComplexToValue(ComplexValues[i].A1));
					}
				}

				return mA1Points;
			}
		}

		public DataPoint[] A2Points
		{
			get
			{
				if (mA2Points == null && ComplexValues != null && ComplexValues.Length != 0)
				{
					int length = ComplexValues.Length;
					mA2Points = new DataPoint[length];
					for (int i = 0; i < length; i++)
					{
						mA2Points[i] = new DataPoint(ComplexValues[i].Point.X,
							OscMath.ComplexToValue(ComplexValues[i].A2));
					}
				}

				return mA2Points;
			}
		}




		public double XMin
		{
			get
			{
				// XMin and XMax take the first and last samples, so they rely on Points being
				// ordered by X.
				if (double.IsNaN(mXMin) && Points != null && Points.Length != 0)
				{
					mXMin = Points[0].X;
				}

				return mXMin;
			}
		}

		public double XMax
		{
			get
			{
				if (double.IsNaN(mXMax) && Points != null && Points.Length != 0)
				{
					mXMax = Points[Points.Length - 1].X;
				}

				return mXMax;
			}
		}

		public double YMin
		{
			get
			{
				if (double.IsNaN(mYMin) && Points != null && Points.Length != 0)
				{
					// YMin and YMax are filled together in one pass, whichever is read first.
					// Starting from the extreme doubles lets the first sample replace both.
					mYMin = double.MaxValue;
					mYMax = double.MinValue;

					foreach (DataPoint point in Points)
					{
						if (point.Y < mYMin) mYMin = point.Y;
						if (point.Y > mYMax) mYMax = point.Y;
					}
				}

				return mYMin;
			}
		}

		public double YMax
		{
			get
			{
				if (double.IsNaN(mYMax) && Points != null && Points.Length != 0)
				{
					mYMin = double.MaxValue;
					mYMax = double.MinValue;

					foreach (DataPoint point in Points)
					{
						if (point.Y < mYMin) mYMin = point.Y;
						if (point.Y > mYMax) mYMax = point.Y;
					}
				}

				return mYMax;
			}
		}

		public double A1Min
		{
			get
			{
				if (double.IsNaN(mA1Min) && A1Points != null && A1Points.Length != 0)
				{
					// NaN values fail both comparisons and are skipped; if every A1 value is NaN,
					// as for a discrete channel, the bounds stay at MaxValue and MinValue.
					mA1Min = double.MaxValue;
					mA1Max = double.MinValue;

					foreach (DataPoint point in A1Points)
					{
						if (point.Y < mA1Min) mA1Min = point.Y;
						if (point.Y > mA1Max) mA1Max = point.Y;
					}
				}

				return mA1Min;
			}
		}

		public double A1Max
		{
			get
			{
				if (double.IsNaN(mA1Max) && A1Points != null && A1Points.Length != 0)
				{
					mA1Min = double.MaxValue;
					mA1Max = double.MinValue;

					foreach (DataPoint point in A1Points)
					{
						if (point.Y < mA1Min) mA1Min = point.Y;
						if (point.Y > mA1Max) mA1Max = point.Y;
					}
				}

				return mA1Max;
			}
		}

		public double A2Min
		{
			get
			{
				if (double.IsNaN(mA2Min) && A2Points != null && A2Points.Length != 0)
				{
					mA2Min = double.MaxValue;
					mA2Max = double.MinValue;

					foreach (DataPoint point in A2Points)
					{
						if (point.Y < mA2Min) mA2Min = point.Y;
						if (point.Y > mA2Max) mA2Max = point.Y;
					}
				}

				return mA2Min;
			}
		}

		public double A2Max
		{
			get
			{
				if (double.IsNaN(mA2Max) && A2Points != null && A2Points.Length != 0)
				{
					mA2Min = double.MaxValue;
					mA2Max = double.MinValue;

					foreach (DataPoint point in A2Points)
					{
						if (point.Y < mA2Min) mA2Min = point.Y;
						if (point.Y > mA2Max) mA2Max = point.Y;
					}
				}

				return mA2Max;
			}
		}

		// --------------------------------

		protected double mXMin = double.NaN;
		/// <summary>
		/// NaN in these cache fields means the bound is not yet computed; SetPoints and
		/// SetCoefficient reset them all to NaN.
		/// </summary>
		protected double mXMax = double.NaN;
		protected double mYMin = double.NaN;
		protected double mYMax = double.NaN;

		protected double mA1Min = double.NaN;
		protected double mA1Max = double.NaN;
		protected double mA2Min = double.NaN;
		protected double mA2Max = double.NaN;

		protected double mImMin = double.NaN;
		protected double mImMax = double.NaN;

		/// <summary>
		/// Title goes through this method, so an override also changes how PhysicalQuantity is
		/// looked up.
		/// </summary>
		protected virtual string GetTitle()
		{
			return ChartName;
		}

		public void SetPoints(DataPointComplex[] complexValues, Func<double, double> derivativeModifier = null, DataPoint[] sourcePoints=null)
		{
			// Сброс данных
			Points         = null;
			// Everything is cleared first, so an empty or null input leaves the chart with null
			// Points and no cached data.
			PointsOriginal = null;

			mComplexValues       = null;
			mRmsPoints    = null;
			mA1Points     = null;
			mA2Points     = null;
			mImPoints     = null;
			mComplexValuesAreSet = false;

			// Сброс границ области
			mXMin = double.NaN;
			mXMax = double.NaN;
			mYMin = double.NaN;
			mYMax = double.NaN;

			mA1Min = double.NaN;
			mA1Max = double.NaN;
			mA2Min = double.NaN;
			mA2Max = double.NaN;

			mImMin = double.NaN;
			mImMax = double.NaN;

			if (complexValues == null || complexValues.Length == 0)
			{
				return;
			}

			// Инициализация графиков
			int length = complexValues.Length;

			// Stays true only if every supplied A1 has a NaN real part.
			bool a1Nan = true;

			// Значения, отображаемые на графиках
			Points    = new DataPoint[length];
			PointsOriginal = new DataPoint[length];
			for (int i = 0; i < length; i++)
			{
				Points[i]         = complexValues[i].Point;
				PointsOriginal[i] = complexValues[i].Point; 
				a1Nan       = a1Nan && double.IsNaN(complexValues[i].A1.Real);
			}
			if (derivativeModifier != null)
			{
				// Each value becomes derivativeModifier applied to the slope between consecutive
				// samples: (0,0) then (0.5,1) gives slope 2. The first sample has no predecessor
				// and uses derivativeModifier(0). Two samples with equal X divide by zero and give
				// Infinity or NaN.
				for (int i = 1; i < length; i++)
				{
					PointsOriginal[i] = new DataPoint(Points[i].X, derivativeModifier((Points[i].Y - Points[i - 1].Y) / (Points[i].X - Points[i - 1].X)));
				}
				PointsOriginal[0] = new DataPoint(Points[0].X, derivativeModifier(0));
				// Points gets the same derivative values element by element, while the two arrays
				// stay separate.
				for (int i = 0; i < length; i++)
				{
					Points[i] = PointsOriginal[i];
				}
			}

			// Without usable supplied A1 values, mComplexValues stays null and ComplexValues
			// computes it from Points when first read.
			mComplexValuesAreSet = !a1Nan;
			if (mComplexValuesAreSet)
			{
				// The caller's array is kept by reference, so the replacements below write into
				// it.
				mComplexValues = complexValues;
				// коррекция фазы для стандартных графиков
				if (sourcePoints != null && sourcePoints.Length == length)
				{
					for (int i = 0; i < length; i++)
					{
						// Swaps in the matching source point and keeps A1; this two-argument
						// constructor sets A2 to NaN. A length mismatch skips the swap entirely.
						mComplexValues[i] = new DataPointComplex(sourcePoints[i], mComplexValues[i].A1);
					}
				}
			}

			// Spacing between the first two samples; a single sample gives 0.
			ResolutionX = Points.Length>1? Math.Abs(Points[1].X - Points[0].X) :0;
		}

		double[,,] mCoefficientDFT;

		/// <summary>
		/// Needs PointsOriginal set and Points of the same length. With coeff 2, an original Y of 3
		/// becomes 6. A NaN coeff is treated as 1.
		/// </summary>
		public void SetCoefficient(double coeff=1)
		{
			if (Double.IsNaN(coeff))
			{
				coeff = 1;
			}

			int count = PointsOriginal.Length;

			for (int i = 0; i < count; i++)
			{
				this.Points[i] = new DataPoint(this.PointsOriginal[i].X, this.PointsOriginal[i].Y * coeff);
			}

			mXMin = double.NaN;
			mXMax = double.NaN;
			mYMin = double.NaN;
			mYMax = double.NaN;

			// Supplied complex values are dropped too, so A1 and A2 are later recomputed from the
			// scaled Points.
			mComplexValues    = null;
			mA1Points = null;
			mA1Min      = double.NaN;
			mA1Max      = double.NaN;
			mA2Points = null;
			mA2Min      = double.NaN;
			mA2Max      = double.NaN;
			mRmsPoints = null;


			mImPoints  = null;
			mImMin       = double.NaN;
			mImMax       = double.NaN;
		}

		public enum EChartType
		{
			Analog,
			Discrete
		}

		/// <summary>
		/// One sample with its A1 and A2 complex values; a missing value is stored as NaN + NaN·i.
		/// </summary>
		public class DataPointComplex
		{
			public readonly DataPoint Point;
			public readonly Complex A1;
			public readonly Complex A2;

			public DataPointComplex(DataPoint point, Complex a1, Complex a2)
			{
				Point = point;
				A1    = a1;
				A2    = a2;
			}

			public DataPointComplex(DataPoint point, Complex complexValue) 
				: this(point, complexValue, new Complex(double.NaN, double.NaN))
			{
			}
			public DataPointComplex(DataPoint point) 
				: this(point, new Complex(double.NaN, double.NaN), new Complex(double.NaN, double.NaN))
			{
			}
		}
	}
}
