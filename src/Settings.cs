/*
 * Loads and saves fifteen settings kept as one comma-separated line in a fixed config file, and
 * exposes each one through a get/set property. `GetSettings` parses the line by position. Any
 * exception there (no file, an empty or short line, a bad number) resets every field to its
 * defaults and rewrites the file with them. Callers change properties and then call `SetSettings`,
 * which writes the fields back in the same order. The read indexes, the write order and the
 * default literal must stay in step, or values shift into the wrong fields.
 */
using System;
using System.IO;

namespace PriviMex
{
    public class Settings
    {
        /// <summary>
        /// Both methods read and write this one path.
        /// </summary>
        string path = "\\FFSDISK\\TGAS12\\Config\\Settings.cfg";
        int mQc, mFs, mU2, mTilt;
        int asQc, asFs, asU2, asTilt, asRf, asTemp;
        bool nsrods, usauk, sby, dtraw;
        int seismicFF;

        /// <summary>
        /// Only the first line is read; fields parsed before a failing index are overwritten by the
        /// defaults in the catch block.
        /// </summary>
        public void GetSettings()
        {//lettura file /FFSDISK/TGAS12/Config/Settings.cfg contenente i settaggi per la visualizzazione dell'Autoscale
            try
            {
                string[] settV;
                using (StreamReader sr = new StreamReader(path))
                {
                    // `ReadLine` returns null on an empty file, so `Split` throws and the defaults
                    // are applied.
                    settV = sr.ReadLine().Split(',');
                }
                // Positions 0–3 and 4–9 are ints, 10–13 are booleans, and 14 is an int; a line
                // with fewer than fifteen fields throws `IndexOutOfRangeException`.
                mQc = Convert.ToInt32(settV[0]);
                mFs = Convert.ToInt32(settV[1]);
                mU2 = Convert.ToInt32(settV[2]);
                mTilt = Convert.ToInt32(settV[3]);
                asQc = Convert.ToInt32(settV[4]);
                asFs = Convert.ToInt32(settV[5]);
                asU2 = Convert.ToInt32(settV[6]);
                asTilt = Convert.ToInt32(settV[7]);
                asRf = Convert.ToInt32(settV[8]);
                asTemp = Convert.ToInt32(settV[9]);
                // `Convert.ToBoolean` accepts "True" or "False" in any letter case and throws on
                // other text such as "1".
                nsrods = Convert.ToBoolean(settV[10]);
                usauk = Convert.ToBoolean(settV[11]);
                sby = Convert.ToBoolean(settV[12]);
                dtraw = Convert.ToBoolean(settV[13]);
                seismicFF = Convert.ToInt32(settV[14]);
            }
            catch (Exception)
            {//se il file non esiste viene creato e vengono settati i valori di default
                // These values must match the literal written below, field for field, so that a
                // later read returns the same defaults.
                mQc = 50; mFs = 500; mU2 = 800; mTilt = 10;
                asQc = 10; asFs = 200; asU2 = 400; asTilt = 10; asRf = 10; asTemp = 40;
                nsrods = false; usauk = false; sby = false; dtraw = false;
                seismicFF = 0;
                // Exceptions from this write, for example when the folder does not exist, are not
                // caught here and reach the caller.
                using (StreamWriter sr = new StreamWriter(path, false))
                {
                    sr.WriteLine("50,500,800,10,10,200,400,10,10,40,False,False,False,False,0");
                    sr.Flush();
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Overwrites the whole file (append is false) with the current field values, without
        /// validating them.
        /// </summary>
        public void SetSettings()
        {
            using (StreamWriter sr = new StreamWriter(path, false))
            {
                // `bool.ToString` gives "True" or "False", which `GetSettings` parses back; adding
                // a field needs a new index there as well.
                sr.WriteLine(mQc + "," + mFs + "," + mU2 + "," + mTilt + "," + asQc + "," + asFs + "," + asU2 + "," +
                                asTilt + "," + asRf + "," + asTemp + "," + nsrods.ToString() + "," + usauk.ToString() + "," +
                                sby.ToString() + "," + dtraw.ToString() +","+ seismicFF);
                sr.Flush();
                sr.Close();
            }
        }

        /// <summary>
        /// The setters only change memory; nothing is saved until `SetSettings` runs.
        /// </summary>
        public int AlQc
        {
            get { return mQc; }
            set { mQc = value; }
        }

        public int AlFs
        {
            get { return mFs; }
            set { mFs = value; }
        }

        public int AlU2
        {
            get { return mU2; }
            set { mU2 = value; }
        }

        public int AlTilt
        {
            get { return mTilt; }
            set { mTilt = value; }
        }

        public int AsQc
        {
            get { return asQc; }
            set { asQc = value; }
        }

        public int AsFs
        {
            get { return asFs; }
            set { asFs = value; }
        }

        public int AsU2
        {
            get { return asU2; }
            set { asU2 = value; }
        }

        public int AsTilt
        {
            get { return asTilt; }
            set { asTilt = value; }
        }

        public int AsRf
        {
            get { return asRf; }
            set { asRf = value; }
        }

        public int AsTemp
        {
            get { return asTemp; }
            set { asTemp = value; }
        }

        public bool NSrods
        {
            get { return nsrods; }
            set { nsrods = value; }
        }

        public bool USAuk
        {
            get { return usauk; }
            set { usauk = value; }
        }

        public bool Sby
        {
            get { return sby; }
            set { sby = value; }
        }

        public bool Dtraw
        {
            get { return dtraw; }
            set { dtraw = value; }
        }

        public int SeismicFF
        {
            get { return seismicFF; }
            set { seismicFF = value; }
        }
    }
}
