/*
 * Attribute that keeps a count and a string, which its constructor stores in public fields.
 */
using System;

public partial class ModuleInfoAttribute : Attribute
{
  public string Value;
  public int count;

  public ModuleInfoAttribute(int count, string value)
  {
    this.count = count;
    Value = value;
  }
}
