<html><head><title>form/explanation_form</title></head><body><h1>form/explanation_form</h1><p><a href="/form/explanation_form.php?close=true">Close</a></p></body></html>
