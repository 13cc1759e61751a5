/*
 * Evaluates a Lagrange interpolating polynomial at requested points and sets it beside the true
 * function value. Main reads the first line of params.txt to choose a reader, which reopens the
 * file from the top, builds the nodes X and evaluation points x, and stores the file's last line
 * in isEx. FunctionX picks the true function from isEx, so it must run only after a reader has set
 * it. Each result goes to the console and is appended to out.txt.
 */
using System;
using System.IO;

namespace 计算方法CS
{
    class Program
    {
        static string isEx = null; // 静态字段，保存数据文件的标志

        //拉格朗日等距插值法从文件中读取数据
        static int ReadFromFile(out int n, out decimal[] X, out decimal[] x)
        {
            // A fresh stream starts at the top, so the line order is: scheme line, n, a, b, point
            // count, points, function flag.
            FileStream params_in = new FileStream("params.txt", FileMode.Open);
            StreamReader params_reader = new StreamReader(params_in);

            params_reader.ReadLine();
            n = Convert.ToInt32(params_reader.ReadLine());
            decimal a = Convert.ToDecimal(params_reader.ReadLine());
            decimal b = Convert.ToDecimal(params_reader.ReadLine());

            X = new decimal[n + 1];
            // n intervals give n+1 nodes; with a=0, b=1, n=4, h is 0.25 and X is 0, 0.25, 0.5,
            // 0.75, 1, while n of 0 throws DivideByZeroException.
            decimal h = (b - a) / n;
            for (int k = 0; k <= n; k++)
            {
                X[k] = a + k * h;
            }

            // The count sizes x and is returned as Main's outer loop bound.
            int params_count = Convert.ToInt32(params_reader.ReadLine());
            x = new decimal[params_count];
            for (int i = 0; i < params_count; i++)
            {
                x[i] = Convert.ToDecimal(params_reader.ReadLine());
            }
            // The flag line is read last, so it must come straight after the points.
            isEx = params_reader.ReadLine();
            params_reader.Close();
            return params_count;

        }
        static int ReadFromFileB(out int n, out decimal[] X, out decimal[] x)
        {
            FileStream params_in = new FileStream("params.txt", FileMode.Open);
            StreamReader params_reader = new StreamReader(params_in);

            params_reader.ReadLine();
            n = Convert.ToInt32(params_reader.ReadLine());

            decimal a = Convert.ToDecimal(params_reader.ReadLine());
            decimal b = Convert.ToDecimal(params_reader.ReadLine());
            X = new decimal[n + 1];
            decimal h = (b - a) / n;
            for (int k = 0; k <= n; k++)
            {
                // Chebyshev nodes cos((2k+1)π/(2(n+1))) mapped from (-1,1) onto (a,b); for n=1 on
                // [0,1] they are 0.5 ± 0.5cos(π/4), about 0.5 ± 0.3536.
                X[k] = (a + b) / 2 + (b - a) / 2 * (decimal)Math.Cos((2 * k + 1) * Math.PI / (2 * (n + 1)));
            }

            int params_count = Convert.ToInt32(params_reader.ReadLine());
            x = new decimal[params_count];
            for (int i = 0; i < params_count; i++)
            {
                x[i] = Convert.ToDecimal(params_reader.ReadLine());
            }
            isEx = params_reader.ReadLine();
            params_reader.Close();
            return params_count;

        }
        /// <summary>
        /// Here the file's first line is n itself: Main sends a file here because that line is
        /// neither "True" nor "False", and n+1 node lines follow it.
        /// </summary>
        static int ReadFromFileC(out int n, out decimal[] X, out decimal[] x)
        {
            FileStream params_in = new FileStream("params.txt", FileMode.Open);
            StreamReader params_reader = new StreamReader(params_in);

            n = Convert.ToInt32(params_reader.ReadLine());

            X = new decimal[n + 1];
            for (int k = 0; k <= n; k++)
            {
                // Nodes must be distinct, since a repeated value makes X[j] - X[k] zero in Main
                // and the division throws.
                X[k] = Convert.ToDecimal(params_reader.ReadLine());
            }

            int params_count = Convert.ToInt32(params_reader.ReadLine());
            x = new decimal[params_count];
            for (int i = 0; i < params_count; i++)
            {
                x[i] = Convert.ToDecimal(params_reader.ReadLine());
            }
            isEx = params_reader.ReadLine();
            params_reader.Close();
            return params_count;

        }
        static void Main(string[] args)
        {

            decimal re = 0;
            int n;
            decimal[] X, x;//输入
            FileStream ifm = new FileStream("params.txt", FileMode.Open);
            StreamReader ifd = new StreamReader(ifm);
            // First line picks the node scheme: "True" equally spaced, "False" Chebyshev, anything
            // else an explicit list; the equally spaced and Chebyshev readers skip this line.
            string variety = ifd.ReadLine();
            ifd.Close();
            int params_count;
            if (variety == "True")
            {
                params_count = ReadFromFile(out n, out X, out x);
            }
            else if (variety == "False")
            {
                params_count = ReadFromFileB(out n, out X, out x);
            }
            else
            {
                params_count = ReadFromFileC(out n, out X, out x);
            }

            FileStream fs = new FileStream("out.txt", FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);

            for (int i = 0; i < params_count; i++)
            {
                re = 0;
                // Sums l_j(x)·f(X[j]) over all n+1 nodes, where the inner loop builds the basis
                // product l_j.
                for (int j = 0; j <= n; j++)
                {
                    decimal res = 1;
                    for (int k = 0; k <= n; k++)
                    {
                        // Skipping k equal to j leaves out the zero denominator X[j] - X[j].
                        if (j == k)
                        {
                            continue;
                        }
                        else
                            res *= (x[i] - X[k]) / (X[j] - X[k]);
                    }
                    // For nodes 0 and 1 at x=0.5, both basis values are 0.5, so re is 0.5·f(0) +
                    // 0.5·f(1).
                    re += res * FunctionX(X[j]);
                }

                Console.WriteLine("X={0},y={1}", x[i], re);
                // Tab-separated columns: point, interpolated value, true value.
                sw.WriteLine(x[i] + "\t" + re + "\t" + FunctionX(x[i]));
            }
            // out.txt is opened in append mode, so blank lines separate the output of successive
            // runs.
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine();
            sw.Close();
            fs.Close();
            Console.ReadKey();



        }
        //真实函数f(x)
        static decimal FunctionX(decimal x)
        {


            // Converting the double result to decimal throws OverflowException for NaN or
            // out-of-range values, such as the square root of a negative x or exp of x above about
            // 66.5.
            if (isEx == "True") return (decimal)Math.Exp((double)x);
            else
                if (isEx == "False") return 1 / (1 + x * x);
            else
                return (decimal)Math.Sqrt((double)x);
        }


    }


}
