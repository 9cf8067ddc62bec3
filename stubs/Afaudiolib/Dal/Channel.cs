// Stand-in for the Java side of com.cydero.afaudiolib.dal.Channel: an audio channel, the boxes carrying it, and the channel list.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Java.Interop;

namespace Afaudiolib.Dal
{
    [JavaClass("com/cydero/afaudiolib/dal/Channel")]
    public class Channel
    {
        /// <summary>Every channel the boxes found carry, by number (ValidateChannels orders it and fills gaps).</summary>
        public static List<object> AllChannels = new List<object>();
        public static string TAG = "Channel";

        public int apbChannel;
        public int apbIndex = -1;
        public int baseChannel;
        public int channel;
        public List<object> apbs = new List<object>();
        public bool isMissing;
        public string name;
        /// <summary>The name as a java.lang.Integer when it is a number, else null.</summary>
        public object nameInt;

        public Channel(int apbChannel, int channel, string name) : this(apbChannel, channel, name, false)
        {
        }

        /// <summary>channel is the global number: the box's base channel plus its own channel apbChannel.</summary>
        public Channel(int apbChannel, int channel, string name, bool isMissing)
        {
            this.apbChannel = apbChannel;
            this.channel = channel;
            baseChannel = channel - apbChannel;
            this.name = name;
            this.isMissing = isMissing;
            nameInt = int.TryParse(name, out var n) ? (object)n : null;
        }

        /// <summary>The box carrying this channel with the fewest listeners (Apb's order).</summary>
        public Apb getBestApbToConnectTo()
        {
            lock (apbs)
                return apbs.Cast<Apb>().OrderBy(a => a, Comparer<Apb>.Create((a, b) => a.compareTo(b))).FirstOrDefault();
        }

        public string getNameOrChannel() => string.IsNullOrEmpty(name) ? channel.ToString() : name;

        public static Channel FindChannelForChannelNum(int chNum)
        {
            lock (AllChannels)
                return AllChannels.Cast<Channel>().FirstOrDefault(c => c.channel == chNum);
        }

        /// <summary>The listed channel with number baseChannel + apbChannel (added when new, or when only a missing one is listed), with apb added to it.</summary>
        public static Channel GetChannelFor(int baseChannel, int apbChannel, string chName, bool isMissing, Apb apb)
        {
            Channel found;
            lock (AllChannels)
            {
                found = FindChannelForChannelNum(baseChannel + apbChannel);
                if (found == null || (found.isMissing && !isMissing))
                {
                    AllChannels.Remove(found);
                    found = new Channel(apbChannel, baseChannel + apbChannel, chName, isMissing);
                    AllChannels.Add(found);
                }
            }
            if (apb != null)
                found.addApb(apb);
            return found;
        }

        /// <summary>Orders the list by number, drops repeated numbers, and fills each gap with a missing channel.</summary>
        public static void ValidateChannels()
        {
            lock (AllChannels)
            {
                var result = new List<Channel>();
                foreach (var c in AllChannels.Cast<Channel>().OrderBy(c => c.channel))
                {
                    var last = result.LastOrDefault();
                    if (last != null && last.channel == c.channel)
                        continue;
                    for (int n = last == null ? c.channel : last.channel + 1; n < c.channel; n++)
                        result.Add(missingChannelFactory(n - last.baseChannel, n));
                    result.Add(c);
                }
                AllChannels.Clear();
                AllChannels.AddRange(result);
            }
        }

        public void addApb(Apb apb)
        {
            lock (apbs)
            {
                apbs.RemoveAll(a => ((Apb)a).ipaddress == apb.ipaddress);
                apbs.Add(apb);
                if (apbIndex < 0)
                    apbIndex = apb.apbIndex;
            }
        }

        /// <summary>Orders channels by number.</summary>
        public int compareTo(object channel) => this.channel.CompareTo(((Channel)channel).channel);

        public int compare(object rhs, object lhs) => ((Channel)rhs).compareTo(lhs);

        /// <summary>A placeholder for a channel number no box carries; one per number, kept in Apb.missingChannels.</summary>
        public static Channel missingChannelFactory(int apbChannel, int channel)
        {
            lock (Apb.missingChannels)
            {
                if (!Apb.missingChannels.TryGetValue(channel, out var made))
                    Apb.missingChannels[channel] = made = new Channel(apbChannel, channel, "", true);
                return (Channel)made;
            }
        }

        public static void printAllChannels()
        {
            lock (AllChannels)
            {
                foreach (Channel c in AllChannels)
                    Log.Debug(TAG, $"channel {c.channel} {c.getNameOrChannel()}{(c.isMissing ? " (missing)" : "")} on {string.Join(", ", c.apbs.Cast<Apb>().Select(a => a.ipaddress))}");
            }
        }
    }
}
