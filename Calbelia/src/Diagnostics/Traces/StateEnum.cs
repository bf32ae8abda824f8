/*
 * Three trace states backed by uint, numbered from 1; no member has value zero.
 */
namespace Calbelia.Diagnostics.Traces
{
  using System.Runtime.ExceptionServices;

  internal enum StateEnum : uint
  {
    Entry = 1,
    Trace = 2,
    End = 3
  }
}
