using System;
using System.Collections.Generic;
using System.Web;


    /// <summary>
    /// Recorded figures for one query, exposed as named values by ToDictionary and as a text
    /// summary by Describe, each extending the base plan details.
    /// </summary>
    public class MetricsReport : FrequencyTracker<string>
    {
        public KeyValuePair<long, long> Span { get; set; }
        public KeyValuePair<long, long> Window { get; set; }
        public KeyValuePair<long, long> Limit { get; set; }
        public KeyValuePair<long, long> Bounds { get; set; }


        public double Average { get; set; }
        public double Spread { get; set; }
        public double Peak { get; set; }
        public double Floor { get; set; }

        public MetricsReport() { }


        public override Dictionary<string, object> ToDictionary()
        {

            // Keys are fixed names; renaming one changes what every consumer of this dictionary
            // sees.
            return new Dictionary<string, object>() {
                          {"stmtQ",Start},
                          {"queryHash",End },
                          {"queryPlanHash",Difference },
                          {"compileTime",Offset },
                          {"compileCpu",Second},
                          {"compileMemory",First},
                 {
                  "cpu", string.Format("{0} @{1}", Span.Value,Span.Key)

                  },
            {"duration", string.Format("{0} @{1}", Window.Value,Window.Key)

            },

               {"logical_reads", GridWindowTracker.FormatDecimal(Peak)

              },


            {"phys_reads",GridWindowTracker.FormatDecimal(Floor)},

            {"writes",string.Format("{0} @{1}", Limit.Value,Limit.Key)},
            {"log_write",string.Format("{0} @{1}", Bounds.Value,Bounds.Key)},
            {"memoryGrant",GridWindowTracker.FormatDecimal(Average)},
            {"usedMemory",GridWindowTracker.FormatDecimal(Spread)},

           
};
        }



        /// <summary>
        /// Lines are built in a fixed order and each ends with a newline, so the base text and
        /// statement plan text sit on their own lines.
        /// </summary>
        public override string Describe()
        {
            return base.Describe() +

string.Format(StringLookup.fi(31555), Average)    + Environment.NewLine +
string.Format(StringLookup.fi(31575), Spread)    + Environment.NewLine +
   string.Format(StringLookup.fi(31524),  Peak)    + Environment.NewLine +
            string.Format(StringLookup.fi(31490), Floor)    + Environment.NewLine +

              string.Format(StringLookup.fi(31721), Bounds.Key, Bounds.Value)    + Environment.NewLine +
string.Format(StringLookup.fi(31733), Limit.Key, Limit.Value)    + Environment.NewLine +
              string.Format(StringLookup.fi(31697), Window.Key, Window.Value)    + Environment.NewLine +
                string.Format(StringLookup.fi(31678), Span.Key, Span.Value)    + Environment.NewLine +
             DescribeFrequencies();

        }
    }
