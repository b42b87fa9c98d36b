/*
 * Holds a vehicle's make, model, trim and display title, shows the title as its text, and orders
 * instances by make, model and trim.
 */
using System;

namespace ZentaNor
{
    public class MakeModelType : IComparable
    {
        public string Make;
        public string Model;
        public string Trim;
        public string Title;
        public MakeModelType(string make, string model, string trim, string title)
        {
            Make = make;
            Model = model;
            Trim = trim;
            Title = title;
        }
        public override string ToString()
        {
            return Title;
        }

        public int CompareTo(object obj)
        {
            // Compares the joined "Make Model Trim" strings with culture-aware string comparison,
            // so "Audi A4 Base" sorts before "BMW X5 Base". An argument of another type throws
            // InvalidCastException.
            return compareString().CompareTo(((MakeModelType)obj).compareString());
        }

        protected string compareString()
        {
            return Make + " " + Model + " " + Trim;
        }
    }
}
