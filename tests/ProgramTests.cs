using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Xunit;

namespace 计算方法CS.Tests
{
    public class ProgramTests
    {
        // Runs the built program in a fresh folder holding params.txt, with standard input
        // redirected so the final Console.ReadKey throws after all output is written.
        static (string[] stdout, string[] outTxt) Run(params string[] paramsLines)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "params.txt"), paramsLines);
            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Program.dll") + "\"")
            {
                WorkingDirectory = dir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardError.ReadToEndAsync();
                string stdout = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                string[] outTxt = File.ReadAllLines(Path.Combine(dir, "out.txt"));
                Directory.Delete(dir, true);
                return (stdout.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries), outTxt);
            }
        }

        static decimal Parse(string s)
        {
            return decimal.Parse(s, CultureInfo.InvariantCulture);
        }

        // Checks the points' X=…,y=… lines and out.txt's x, y, f(x) lines, closed by three blank lines.
        static void AssertRun((string[] stdout, string[] outTxt) run, decimal[] x, double[] y, double[] fx)
        {
            Assert.Equal(x.Length, run.stdout.Length);
            Assert.Equal(new[] { "", "", "" }, run.outTxt[x.Length..]);
            for (int i = 0; i < x.Length; i++)
            {
                Assert.StartsWith("X=" + x[i] + ",y=", run.stdout[i]);
                Assert.Equal(y[i], (double)Parse(run.stdout[i].Split("y=")[1]), 9);
                string[] columns = run.outTxt[i].Split('\t');
                Assert.Equal(3, columns.Length);
                Assert.Equal(x[i], Parse(columns[0]));
                Assert.Equal(y[i], (double)Parse(columns[1]), 9);
                Assert.Equal(fx[i], (double)Parse(columns[2]), 9);
            }
        }

        [Fact]
        public void EquallySpacedNodesWithExp()
        {
            // Nodes 0, 1, 2: at 0.5 the basis values are 0.375, 0.75 and -0.125.
            var run = Run("True", "2", "0", "2", "1", "0.5", "True");
            AssertRun(run, new[] { 0.5m }, new[] { 0.375 + 0.75 * Math.E - 0.125 * Math.E * Math.E }, new[] { Math.Exp(0.5) });
        }

        [Fact]
        public void ChebyshevNodesWithRunge()
        {
            // Nodes 0.5 ± √2/4 on [0,1]; at their midpoint 0.5 the line through them gives the mean
            // of 1/(1+x²) there. Nodes ±cos(π/4) that ignore a and b would give 2/3.
            var run = Run("False", "1", "0", "1", "1", "0.5", "False");
            double r = Math.Sqrt(2) / 4;
            AssertRun(run, new[] { 0.5m }, new[] { (1 / (1 + (0.5 + r) * (0.5 + r)) + 1 / (1 + (0.5 - r) * (0.5 - r))) / 2 }, new[] { 0.8 });
        }

        [Fact]
        public void ExplicitNodesWithSqrtWhenFunctionLineIsLeftOut()
        {
            // Line 1 is n; nodes 1, 4, 9 carry √x exactly as 1, 2, 3.
            var run = Run("2", "1", "4", "9", "2", "5", "6");
            AssertRun(run, new[] { 5m, 6m }, new[] { 68.0 / 30, 2.5 }, new[] { Math.Sqrt(5), Math.Sqrt(6) });
        }
    }
}
