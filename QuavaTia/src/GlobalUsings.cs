// The files name crypto (built once in 001, EvnoLor), cwDB and obviTor (the fuller copies of
// 012, GarmeZo) without a namespace.
global using Encrypt;
global using GarmeZo;
