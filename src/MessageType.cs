/*
 * Message type codes, numbered consecutively from 1000 through 1003.
 */
using UnityEngine;

public enum MessageType
{
    START_UP    =  1000,
    UNPACK      =  1001,
    UPDATE      =  1002,
    UPDATE_COMPLETE = 1003,
}
