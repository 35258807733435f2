/*
 * Holds one user's name, email, company, machine ID and machine name as public fields, each
 * starting as an empty string rather than null.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Effects;
using System.IO.Compression;
using System.Windows.Resources;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace PsCloud
{
    public class user {
        public String name = "";
        public String email = "";
        public String company = "";
        public String machineid = "";
        public String machineName = "";
    }

}
