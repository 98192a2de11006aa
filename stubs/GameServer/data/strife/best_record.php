<html><head><title>strife/best_record</title></head><body><h1>strife/best_record</h1><p><a href="/strife/best_record.php?close=true">Close</a></p></body></html>
