/*
 * Reads window size, scale and a range from the console, draws centred axes and plots x*x*x + x +
 * 12 in lime. It then reads a second range and a trapezoid count, prints the trapezoid-rule
 * estimate from Traps, and draws those trapezoids in blue with red lines under the curve. Main
 * calls InitModules before DrawGraph and finalises PABCSystem at the end. DrawGraph keeps its
 * state in the shared static fields, and CurrentX is reused by both loops.
 */
using System;
using GraphABC;
using PABCSystem;
using PABCExtensions;

namespace c
{
  /// <summary>
  /// Traps takes the integrand through this delegate, and DrawGraph passes Func as a method group.
  /// </summary>
  public delegate double FuncType(double x);

  [ModuleInfo(4, "\x10__RedirectIOMode\b" + "GraphABC\nPABCSystem\x0E" + "PABCExtensions")]
  public class Program
  {
    public static int PixelX = 0;
    public static int PixelY = 0;
    public static int OriginX = 0;
    public static int OriginY = 0;
    public static int WindowWidth = 0;
    public static int WindowHeight = 0;
    public static int StepCount = 0;
    public static int TrapEndPixelY = 0;
    public static int TrapEndPixelX = 0;
    public static double CurrentX = 0.0;
    public static double CurrentY = 0.0;
    public static double RangeStart = 0.0;
    public static double RangeEnd = 0.0;
    public static double Scale = 0.0;
    public static double StepSize = 0.0;
    public static double NextY = 0.0;
    public static double NextX = 0.0;
    public static double result = 0.0;
    public static bool IsInitialized = false;
    public static void Main()
    {
      Program.InitModules();
      Program.Hook();
      Program.DrawGraph();
      PABCSystem.PABCSystem.__FinalizeModule__();
    }

    public static void Placeholder()
    {
    }
    
    /// <summary>
    /// For example, Func(1) = 14 and Func(2) = 22.
    /// </summary>
    public static double Func(double x) => x * x * x + 1 * x + 12;

    /// <summary>
    /// Its derivative is exactly Func, so ExactIntegral(0, 2) = Primitive(2) - Primitive(0) = 4 + 2
    /// + 24 = 30.
    /// </summary>
    public static double Primitive(double x) => (x * x * x * x / 4) + x * x / 2 + 12 * x;

    public static double ExactIntegral(double a, double b) => Primitive(b) - Primitive(a);

    public static double Traps(FuncType Func, double a, double b, int n)
    {
      // With n of zero or below, the loop runs no slice and the result is 0, even though Sh is
      // then infinite or NaN.
      double Sh = (b - a) / n;
      double Integral = 0;
      // Each slice adds Sh*(f(x)+f(x+Sh))/2; e.g. a=0, b=2, n=2 gives Sh=1 and 1*(12+14)/2 +
      // 1*(14+22)/2 = 31, against the exact 30.
      for (int i = 0; i <= n - 1; i++)
      {
        double x = a + i * Sh;
        Integral += Sh * (Func(x) + Func(x + Sh)) / 2;
      }
      return Integral;
    }

    public static void DrawGraph()
    {
      PABCSystem.PABCSystem.Writeln();
      PABCSystem.PABCSystem.Writeln("Введите ширину ");
      PABCSystem.PABCSystem.Read(ref WindowWidth);
      PABCSystem.PABCSystem.Readln();
      PABCSystem.PABCSystem.Writeln("Введите высоту ");
      PABCSystem.PABCSystem.Read(ref WindowHeight);
      PABCSystem.PABCSystem.Readln();
      GraphABC.GraphABC.SetWindowSize(WindowWidth, WindowHeight);
      // Integer division puts the origin at the centre, rounding down for odd sizes.
      OriginX = WindowWidth / 2;
      OriginY = WindowHeight / 2;
      GraphABC.GraphABC.TextOut(WindowWidth - 40, OriginY, "Ось Х");
      GraphABC.GraphABC.TextOut(OriginX - 40, 20, "Ось Y");
      GraphABC.GraphABC.TextOut(0, 0, "построить график функции, ограниченной кривой x * x * x + 1 * x + 12");
      GraphABC.GraphABC.Line(10, OriginY, WindowWidth - 10, OriginY);
      GraphABC.GraphABC.Line(OriginX, 10, OriginX, WindowHeight - 10);
      PABCSystem.PABCSystem.Writeln("Введите масштаб графика(лучше 25)");
      PABCSystem.PABCSystem.Read(ref Scale);
      PABCSystem.PABCSystem.Readln();
      PABCSystem.PABCSystem.Writeln("Введите пределы участка для графика ");
      PABCSystem.PABCSystem.Read(ref RangeStart);
      PABCSystem.PABCSystem.Read(ref RangeEnd);
      PABCSystem.PABCSystem.Readln();
      // The x step is fixed regardless of Scale, so a range of -3 to 3 makes about 60000 SetPixel
      // calls. Accumulated rounding can leave the last sample just short of RangeEnd.
      for (CurrentX = RangeStart; CurrentX <= RangeEnd; CurrentX += 0.0001)
      {
        CurrentY = Func(CurrentX);
        PixelX = OriginX + PABCSystem.PABCSystem.Round(CurrentX * Scale);
        // Screen y grows downward, so the value is subtracted. With Scale 25 and x = 1, f = 14, so
        // the point lands 350 pixels above OriginY.
        PixelY = OriginY - PABCSystem.PABCSystem.Round(CurrentY * Scale);
        GraphABC.GraphABC.SetPixel(PixelX, PixelY, GraphABC.GraphABC.clLime);
      }
      PABCSystem.PABCSystem.Writeln("Введите данные о трапециях ");
      PABCSystem.PABCSystem.Read(ref RangeStart);
      PABCSystem.PABCSystem.Read(ref RangeEnd);
      PABCSystem.PABCSystem.Read(ref StepCount);
      PABCSystem.PABCSystem.Readln();
      // This is the same slice width Traps computes, so the drawn trapezoids match the printed
      // estimate.
      StepSize = (RangeEnd - RangeStart) / StepCount;
      // The plotting loop left CurrentX past the first range, so it must be reset here.
      CurrentX = RangeStart;
      result = Traps(Func, RangeStart, RangeEnd, StepCount);
      PABCSystem.PABCSystem.Writeln("Приближенное значение интеграла: ", result);
      // The loop visits StepCount + 1 points. For example, 0 to 2 with 2 steps visits 0, 1 and 2,
      // and each point draws a vertical side.
      while (CurrentX <= RangeEnd)
      {
        CurrentY = Func(CurrentX);
        NextY = Func(CurrentX + StepSize);
        NextX = CurrentX + StepSize;
        PixelX = OriginX + PABCSystem.PABCSystem.Round(CurrentX * Scale);
        TrapEndPixelX = OriginX + PABCSystem.PABCSystem.Round(NextX * Scale);
        PixelY = OriginY - PABCSystem.PABCSystem.Round(CurrentY * Scale);
        TrapEndPixelY = OriginY - PABCSystem.PABCSystem.Round(NextY * Scale);
        // The width is set back to 3 on every pass because the fill loop below lowers it to 1.
        GraphABC.GraphABC.SetPenWidth(3);
        GraphABC.GraphABC.Line(PixelX, PixelY, PixelX, OriginY, GraphABC.GraphABC.clBlue);
        // The last point, at RangeEnd, only gets its side; half a step of margin absorbs the
        // floating error that the repeated additions of StepSize leave in CurrentX.
        if (CurrentX + StepSize / 2 < RangeEnd)
        {
          GraphABC.GraphABC.Line(PixelX, PixelY, TrapEndPixelX, TrapEndPixelY, GraphABC.GraphABC.clBlue);
          // Red columns are drawn every 4 pixels up to the curve itself rather than the chord, so
          // the gap between red and the blue top shows the trapezoid error.
          for (int fillPixelX = PixelX; fillPixelX < TrapEndPixelX; fillPixelX += 4)
          {
            // The pixel offset is divided by Scale to get back to x. With Scale 25, a 4-pixel step
            // is x + 0.16.
            int fillPixelY = OriginY - PABCSystem.PABCSystem.Round(Func(CurrentX + (fillPixelX - PixelX) / Scale) * Scale);
            GraphABC.GraphABC.SetPenWidth(1);
            GraphABC.GraphABC.Line(fillPixelX, fillPixelY, fillPixelX, OriginY, GraphABC.GraphABC.clRed);
          }
        }
        CurrentX += StepSize;
      }
    }

    public static void InitModules()
    {
      // Setting the flag before the module calls means a repeated call returns at once.
      if (Program.IsInitialized)
        return;
      Program.IsInitialized = true;
      PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
      PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
      __RedirectIOMode.__RedirectIOMode.__InitModule__();
      GraphABC.GraphABC.__InitModule__();
      PABCSystem.PABCSystem.__InitModule__();
      PABCExtensions.PABCExtensions.__InitModule__();
    }

    public static void Hook()
    {
    }
  }
}
