// Stand-in for the runtime unit PABCSystem: console output and input, module hooks and Round,
// with only the members that src/c/Program.cs calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PABCSystem
{
  public static class PABCSystem
  {
    public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

    // The input line being read, null once it is used up by Readln or not yet read.
    static string line;
    static int pos;

    public static void __InitModule__()
    {
    }

    public static void __FinalizeModule__()
    {
      Console.Out.Flush();
    }

    public static void Writeln(params object[] values)
    {
      foreach (object value in values)
        Console.Write(Convert.ToString(value, CultureInfo.InvariantCulture));
      Console.WriteLine();
    }

    // The next item separated by blanks, reading further lines as needed.
    static string NextItem()
    {
      while (true)
      {
        if (line == null)
        {
          line = Console.ReadLine() ?? throw new System.IO.EndOfStreamException("No more input");
          pos = 0;
        }
        while (pos < line.Length && char.IsWhiteSpace(line[pos]))
          pos++;
        if (pos < line.Length)
          break;
        line = null;
      }
      int start = pos;
      while (pos < line.Length && !char.IsWhiteSpace(line[pos]))
        pos++;
      return line.Substring(start, pos - start);
    }

    public static void Read(ref int x)
    {
      x = int.Parse(NextItem(), CultureInfo.InvariantCulture);
    }

    public static void Read(ref double x)
    {
      x = double.Parse(NextItem(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static void Readln()
    {
      if (line == null)
        Console.ReadLine();
      line = null;
    }

    public static int Round(double x)
    {
      return (int)Math.Round(x, MidpointRounding.AwayFromZero);
    }
  }
}
