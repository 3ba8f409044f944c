/*
 * Holds fixed six-digit numeric strings as public static fields for other code to refer to by
 * name. The fields are neither const nor readonly, so any code can reassign them at run time.
 */
using System;
using UnityEngine;

public class Advans {
	
    public static String SHOPPLAY = "300010";

    public static String YULANADDBALL = "300011";

    public static String FUHUOGAME = "300012";

    public static String SIGNDOUBLE = "300013";

    public static String STOREPLAY = "300014";

    public static String XPSIGN = "300020";

    public static String XPGGNEXT = "300021";

    public static String XPGGBACK = "300022";

    public static String XPGGREPLAY = "300023";

    public static String XPSBREPLAY = "300024";

    public static String XPSBBACK = "300025";

    public static String XPZTBACK = "300026";

    public static String XPZTREPLAY = "300027";

    public static String SHOWBACK5 = "300028";

    public static String GAMEBANNER = "300030";
}
