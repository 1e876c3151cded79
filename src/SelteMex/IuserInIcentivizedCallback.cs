/*
 * Internal callback contract with one parameterless method, incentivizeUsers, for implementers to
 * run.
 */
using UnityEngine;

namespace SelteMex
{
    internal interface IuserInIcentivizedCallback
    {
        void incentivizeUsers();
    }
}
