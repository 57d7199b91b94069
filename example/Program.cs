/*
 * Parses three numbers from the command line, builds a Vector2 from the first two, and prints its
 * length, angle, normal, normalized form and its rotation by the third number, one value per line.
 * Wrong argument count or any unparsable number prints usage and returns 1.
 */
using System;
using System.Globalization;
using ZenneVio.RenmeVex.DrawEngine;

namespace DrawEngineExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            float[] numbers = new float[3];
            // parsed starts false unless exactly three arguments were given, and the loop stops at
            // the first failed parse.
            bool parsed = args.Length == numbers.Length;
            for (int i = 0; parsed && i < numbers.Length; i++)
            {
                parsed = float.TryParse(args[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);
            }

            if (!parsed)
            {
                Console.Error.WriteLine("usage: Example X Y DEGREES");
                return 1;
            }

            Vector2 vector = new Vector2(numbers[0], numbers[1]);
            Console.WriteLine(Format(vector.Length));
            Console.WriteLine(Format(vector.Angle));
            Console.WriteLine(Format(vector.Normal));
            Console.WriteLine(Format(vector.Normalize()));
            Console.WriteLine(Format(vector.Rotate(numbers[2])));
            return 0;
        }

        private static string Format(float value)
        {
            // "0.##" keeps at most two decimals, so 5.0 prints as "5" and 0.6 as "0.6".
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Format(Vector2 vector)
        {
            return "(" + Format(vector.X) + ", " + Format(vector.Y) + ")";
        }
    }
}
