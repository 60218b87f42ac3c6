// Stand-in for ZaltarioSmartSpace.dll, the platform's smart-space assembly, which is not part of this project.
// ubigen loads it from Ubilib/ as a reference of its test compile and of its probe for API types; this
// placeholder holds no types, so no type is found in it.
