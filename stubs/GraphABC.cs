// Stand-in for the runtime unit GraphABC: a Windows Forms window on its own UI thread that shows
// a white drawing surface, with only the members that src/c/Program.cs calls.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GraphABC
{
  public static class GraphABC
  {
    public static Color clLime = Color.Lime;
    public static Color clBlue = Color.Blue;
    public static Color clRed = Color.Red;

    static Form window;
    static int penWidth = 1;

    // The window shows its surface as BackgroundImage; every change runs on the UI thread, in order.
    static void OnSurface(Action<Bitmap> change)
    {
      window.BeginInvoke((Action)(() =>
      {
        change((Bitmap)window.BackgroundImage);
        window.Invalidate();
      }));
    }

    static void Draw(Action<Graphics> draw)
    {
      OnSurface(surface =>
      {
        using (Graphics g = Graphics.FromImage(surface))
          draw(g);
      });
    }

    // A foreground thread, so the window stays open after Main ends until it is closed.
    public static void __InitModule__()
    {
      var ready = new ManualResetEvent(false);
      new Thread(() =>
      {
        window = new Form { BackgroundImageLayout = ImageLayout.None };
        NewSurface(window.ClientSize.Width, window.ClientSize.Height);
        IntPtr created = window.Handle;
        ready.Set();
        Application.Run(window);
      }).Start();
      ready.WaitOne();
    }

    static void NewSurface(int w, int h)
    {
      var surface = new Bitmap(w, h);
      using (Graphics g = Graphics.FromImage(surface))
      {
        g.Clear(Color.White);
        if (window.BackgroundImage != null)
          g.DrawImage(window.BackgroundImage, 0, 0);
      }
      window.BackgroundImage = surface;
    }

    public static void SetWindowSize(int w, int h)
    {
      window.BeginInvoke((Action)(() =>
      {
        window.ClientSize = new Size(w, h);
        NewSurface(w, h);
      }));
    }

    public static void SetPenWidth(int w)
    {
      penWidth = w;
    }

    public static void TextOut(int x, int y, string s)
    {
      Draw(g => g.DrawString(s, SystemFonts.DefaultFont, Brushes.Black, x, y));
    }

    public static void Line(int x1, int y1, int x2, int y2)
    {
      Line(x1, y1, x2, y2, Color.Black);
    }

    public static void Line(int x1, int y1, int x2, int y2, Color c)
    {
      int width = penWidth;
      Draw(g =>
      {
        using (var pen = new Pen(c, width))
          g.DrawLine(pen, x1, y1, x2, y2);
      });
    }

    public static void SetPixel(int x, int y, Color c)
    {
      OnSurface(surface =>
      {
        if (x >= 0 && y >= 0 && x < surface.Width && y < surface.Height)
          surface.SetPixel(x, y, c);
      });
    }
  }
}
