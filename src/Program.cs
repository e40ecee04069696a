// Hands the command-line arguments straight to jkunzip.main.
jkunzip.main(args);
