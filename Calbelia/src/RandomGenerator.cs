/*
 * Park–Miller minimal-standard generator that uses Schrage's method to compute seed times 16807
 * modulo 2^31−1 without overflow. Make seeds it with 1, and the overloads derive a bounded integer
 * and a percentage chance from Next.
 */
using System;

namespace Calbelia
{
  public class RandomGenerator
  {
    private const int RANDOM_A = 16807;
    private const int RANDOM_M = 2147483647;
    private const int RANDOM_Q = 127773;
    private const int RANDOM_R = 2836;
    private const int RANDOM_TR = 1043618065;

    private ulong m_seed;

    public static RandomGenerator Make()
    {
      RandomGenerator generator = new RandomGenerator();
      generator.Seed(1);

      return generator;
    }

    public void Seed(ulong seed)
    {
      m_seed = seed;
    }

    public void SeedWithClock()
    {
      m_seed = Convert.ToUInt64(DateTime.Now.Millisecond);
    }

    public ulong Next()
    {
      ulong hi = m_seed / RANDOM_Q;
      ulong lo = m_seed % RANDOM_Q;

      long test = RANDOM_A * (long) lo - RANDOM_R * (long) hi;

      // Example from seed 1: hi is 0, lo is 1, test is 16807, so the next seed is 16807.
      if (test > 0)
      {
        m_seed = (ulong) test;
      }
      else
      {
        m_seed = (ulong) (test + RANDOM_M);
      }

      return m_seed;
    }

    public ulong Next(ulong inf, ulong sup)
    {
      ulong value = inf + Next() % (sup - inf + 1);

      return value;
    }

    public bool Next(ulong prob)
    {
      // prob is a percentage: with 30, draws 1 to 30 out of 1 to 100 return true.
      ulong index = Next(1, 100);

      return index <= prob;
    }
  }
}
