using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using c;
using Xunit;

public class Tests
{
  [Fact]
  public void TrapsAndExactIntegral()
  {
    // Slices of width 1: (12 + 14) / 2 + (14 + 22) / 2.
    Assert.Equal(31, Program.Traps(Program.Func, 0, 2, 2), 9);
    Assert.Equal(30, Program.ExactIntegral(0, 2), 9);
    // Any function: x*x over [0, 1] in two slices is (0 + 0.25) / 4 + (0.25 + 1) / 4.
    Assert.Equal(0.375, Program.Traps(x => x * x, 0, 1, 2), 9);
  }

  [Fact]
  public void DrawGraphPrintsTheIntegralAndDraws()
  {
    Program.InitModules();
    var output = new StringWriter();
    Console.SetOut(output);
    Console.SetIn(new StringReader("400\n300\n20\n-3 3\n0 2 4\n"));
    Program.DrawGraph();

    Form window = Application.OpenForms[0];
    Size size = Size.Empty;
    Color axis = Color.Empty, curve = Color.Empty, side = Color.Empty, fill = Color.Empty;
    Color lastFill = Color.Empty, beyond = Color.Empty;
    window.Invoke((Action)(() =>
    {
      size = window.ClientSize;
      var surface = (Bitmap)window.BackgroundImage;
      axis = surface.GetPixel(30, 150);
      // x = -2 gives y = 2: (200 - 2 * 20, 150 - 2 * 20).
      curve = surface.GetPixel(160, 110);
      // The last trapezoid side stands at x = 2, no fill line drawn over it.
      side = surface.GetPixel(240, 100);
      // Fill lines stand every 4 pixels from x = 0; x = 0.2 is pixel 204, below the curve at y = 12.208.
      fill = surface.GetPixel(204, 100);
      // The last trapezoid, x from 1.5 to 2, is filled too, and nothing is drawn beyond x = 2.
      lastFill = surface.GetPixel(234, 100);
      beyond = surface.GetPixel(244, 100);
      window.Close();
    }));

    Assert.Contains("Приближенное значение интеграла: 30.25", output.ToString());
    Assert.Equal(new Size(400, 300), size);
    Assert.Equal(Color.Black.ToArgb(), axis.ToArgb());
    Assert.Equal(Color.Lime.ToArgb(), curve.ToArgb());
    Assert.Equal(Color.Blue.ToArgb(), side.ToArgb());
    Assert.Equal(Color.Red.ToArgb(), fill.ToArgb());
    Assert.Equal(Color.Red.ToArgb(), lastFill.ToArgb());
    Assert.Equal(Color.White.ToArgb(), beyond.ToArgb());
  }
}
