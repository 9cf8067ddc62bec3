/*
 * Holds fixed baptism questions and answers as simple text pairs, exposed through one shared
 * static array that callers read directly.
 */
namespace App.Shared.Utils
{
    public class BaptismFAQ
    {
        public string question;
        public string answer; 

        public BaptismFAQ(string question, string answer) {
            this.answer = answer;
            this.question = question;
        }

        /// <summary>
        /// Four entries, kept in the order written; because this is a public static array of
        /// objects with public fields, any change a caller makes to a slot or an entry is seen by
        /// every other reader.
        /// </summary>
        public static BaptismFAQ[] FAQList = {
            new BaptismFAQ("WHAT DO I WEAR?", "Shorts and a dark t-shirt are the best attire. Make sure to bring a change of clothes and towel."),
            new BaptismFAQ("WHERE DO I GO?", "Baptisms are held at the baptistery on each campus. Invite family and friends to watch and encourage you in your new journey."),
            new BaptismFAQ("WHAT TIME?", "Baptisms are offered at different times depending on the campus. Please see each campus specific calendar for details about dates and times. Check-in begins 15 minutes before. For information on scheduling a baptism at another time please contact us."),
            new BaptismFAQ("WHO WILL BAPTIZE ME?", "We invite you to have the person who led you to Christ or someone who encouraged you along the way to baptize you. Or if you would prefer, one of the MIDARIA pastors would be happy to assist with the baptism."),
        };
    }
}
